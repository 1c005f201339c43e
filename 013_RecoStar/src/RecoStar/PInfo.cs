/*
 * Reads metadata about a folder's members by first selecting an entry, by index or by name, and
 * then reading the Entry* properties. Each method does its own selection, so the selected entry is
 * state that every call changes.
 */
using System;
using System.Runtime.InteropServices;
namespace RecoStar
{
	public partial class PInfo : PObject
	{
		internal override PObject CloneWrapper()
		{
			return new PInfo();
		}

		internal unsafe PInfo()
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
		/// A failed selection, such as an index out of range, gives an empty string rather than
		/// null.
		/// </summary>
		public string GetName(int index)
		{
			if (this.SelectEntryByIndex(index))
			{
				return this.EntryName;
			}
			return string.Empty;
		}

		/// <summary>
		/// False both when the name cannot be selected and when the selected entry is not a folder.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFolder(string memberName)
		{
			return this.SelectEntryByName(memberName) && this.EntryIsFolder;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFolder(int index)
		{
			return this.SelectEntryByIndex(index) && this.EntryIsFolder;
		}

		/// <summary>
		/// Like GetName, a failed selection by index or by name gives an empty string.
		/// </summary>
		public string GetClassName(int index)
		{
			if (this.SelectEntryByIndex(index))
			{
				return this.EntryClassName;
			}
			return string.Empty;
		}

		public string GetClassName(string memberName)
		{
			if (this.SelectEntryByName(memberName))
			{
				return this.EntryClassName;
			}
			return string.Empty;
		}
	}
}
