/*
 * Operator folder that owns an input and an output work-item wrapper. CleanUp disposes those two
 * and then cleans every cached member recursively without disposing the members. Explicit disposal
 * calls Term, then CleanUp, and then the base release.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace RecoStar
{
	public partial class POperator : PFolder
	{
		internal PObject m_InputWorkItem;

		internal PObject m_OutputWorkItem;

		internal override PObject CloneWrapper()
		{
			return new POperator();
		}

		internal unsafe POperator()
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

		public new static POperator FromString(string serial)
		{
			return (POperator)PFolder.FromString(serial);
		}

		/// <summary>
		/// Calls StdApiAbort only if NativeMethods reports the library as loaded, so it is a no-op
		/// before loading.
		/// </summary>
		public static void Abort()
		{
			if (NativeMethods.IsStdApiLoaded())
			{
				NativeMethods.StdApiAbort();
			}
		}

		internal override void CleanUp()
		{
			// Each work item is set to null after disposal, so a repeated CleanUp does not dispose
			// it twice.
			PObject pObject = this.m_InputWorkItem;
			if (pObject != null)
			{
				((IDisposable)pObject).Dispose();
				this.m_InputWorkItem = null;
			}
			pObject = this.m_OutputWorkItem;
			if (pObject != null)
			{
				((IDisposable)pObject).Dispose();
				this.m_OutputWorkItem = null;
			}
			// Members are only cleaned here; disposing them is left to ClearMembers.
			Hashtable members = this.m_Members;
			if (members != null)
			{
				IEnumerator enumerator = members.Values.GetEnumerator();
				if (enumerator != null)
				{
					enumerator.Reset();
					if (enumerator.MoveNext())
					{
						do
						{
							PObject pObject2 = enumerator.Current as PObject;
							if (pObject2 != null)
							{
								pObject2.CleanUp();
							}
						}
						while (enumerator.MoveNext());
					}
				}
			}
		}

		/// <summary>
		/// Term runs before CleanUp, so the work-item wrappers are still in place while Term runs.
		/// </summary>
		private void ReleaseOperator()
		{
			this.Term();
			this.CleanUp();
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes the base release run even if Term or CleanUp throws.
				try
				{
					this.ReleaseOperator();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}
	}
}
