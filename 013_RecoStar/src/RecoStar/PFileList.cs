/*
 * Root element backed by a native object of class "_FileList", with its entries reached through
 * the "Items" member. Both constructors ask InternalFunctions.CreateInstance for the native object
 * and throw ArgumentException if it fails. In that case the finally block disposes the partly
 * built wrapper before the exception leaves.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Security.Authentication;
using System.Security.Permissions;
namespace RecoStar
{
	public class PFileList : PRootElement
	{
		/// <summary>
		/// Goes through the private constructor, so cloning a wrapper also creates a new native
		/// "_FileList" object.
		/// </summary>
		internal override unsafe PObject CloneWrapper()
		{
			return new PFileList(null);
		}

		public unsafe PFileList()
		{
			// flag becomes true only after every step succeeds. Any exception leaves it false, so
			// the finally block releases the partial object.
			bool flag = false;
			try
			{
				this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
				if (!InternalFunctions.CreateInstance("_FileList", this))
				{
					throw new ArgumentException("Cannot create FileList. Please Check Installation");
				}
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

		private unsafe PFileList(stdapi.IObject* p)
		{
			bool flag = false;
			try
			{
				// The given pointer is stored first and then passed to CreateInstance together
				// with this wrapper.
				this.m_Pointer = p;
				if (!InternalFunctions.CreateInstance("_FileList", this))
				{
					throw new ArgumentException("Cannot create FileList. Please Check Installation");
				}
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

		public new static PFileList FromString(string serial)
		{
			return (PFileList)PFolder.FromString(serial);
		}

		[Browsable(false)]
		public virtual PFileListItemCollection Items
		{
			[TypeConverter(typeof(PObjectToStringConverter))]
			get
			{
				// The cast throws InvalidCastException if "Items" is a different wrapper type. A
				// missing member casts to null.
				return (PFileListItemCollection)this["Items"];
			}
		}

		public new static PFileList LoadFromFile(string fileName)
		{
			return (PFileList)InternalFunctions.LoadFromFile(fileName);
		}
	}
}
