/*
 * Root of an operator tree that can save itself through InternalFunctions.SaveToFile. FromString
 * casts the parsed folder to this type.
 */
using System;
using System.Runtime.InteropServices;
namespace RecoStar
{
	public partial class PRootElement : POperator
	{
		internal override PObject CloneWrapper()
		{
			return new PRootElement();
		}

		internal unsafe PRootElement()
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

		public new static PRootElement FromString(string serial)
		{
			return (PRootElement)PFolder.FromString(serial);
		}

		[return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
		public bool SaveToFile(string fileName)
		{
			// Returns the boolean result of the shared save helper, marshalled as a single byte.
			return InternalFunctions.SaveToFile(this, fileName);
		}
	}
}
