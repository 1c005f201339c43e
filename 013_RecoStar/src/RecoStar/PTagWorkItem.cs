/*
 * Serializable wrapper for a native object whose memory-pressure figure is its ByteCount.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace RecoStar
{
	[Serializable]
	public partial class PTagWorkItem : PObject, ISerializable
	{
		internal override PObject CloneWrapper()
		{
			return new PTagWorkItem();
		}

		internal unsafe PTagWorkItem()
		{
			bool flag = false;
			try
			{
				this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// With no native pointer attached it reports 0 instead of reading ByteCount.
		/// </summary>
		internal override unsafe int GetMemoryPressure()
		{
			if (this.m_Pointer == null)
			{
				return 0;
			}
			return this.ByteCount;
		}
	}
}
