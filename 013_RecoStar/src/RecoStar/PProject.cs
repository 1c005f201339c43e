/*
 * Root element for a project. Its Operator property casts the member named "Operator" to
 * POperator, and loading and parsing go through shared helpers whose results are cast to PProject.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Permissions;
namespace RecoStar
{
	public class PProject : PRootElement
	{
		internal override PObject CloneWrapper()
		{
			return new PProject();
		}

		internal unsafe PProject()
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

		public new static PProject FromString(string serial)
		{
			return (PProject)PFolder.FromString(serial);
		}

		public static PProject LoadFromFile(string fileName)
		{
			// The cast throws InvalidCastException if the file loads as a different root type, and
			// gives null if nothing was loaded.
			return (PProject)InternalFunctions.LoadFromFile(fileName);
		}

		[Browsable(false)]
		public virtual POperator Operator
		{
			[TypeConverter(typeof(PObjectToStringConverter))]
			get
			{
				return (POperator)this["Operator"];
			}
		}
	}
}
