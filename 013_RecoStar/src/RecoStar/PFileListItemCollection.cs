/*
 * Collection of PFileListItem entries. It inherits lookup and insertion from PCollection and casts
 * the results to the entry type. InsertFileListItem adds a "_FileListItem" member at the end,
 * moves it into place and then fills in its two parameters.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
namespace RecoStar
{
	public class PFileListItemCollection : PCollection
	{
		internal override PObject CloneWrapper()
		{
			return new PFileListItemCollection();
		}

		internal unsafe PFileListItemCollection()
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

		public new static PFileListItemCollection FromString(string serial)
		{
			return (PFileListItemCollection)PFolder.FromString(serial);
		}

		/// <summary>
		/// Both indexers are exposed under the name "PFileListItem" and throw InvalidCastException
		/// if the stored member is some other wrapper type.
		/// </summary>
		[IndexerName("PFileListItem")]
		public new PFileListItem this[string itemName]
		{
			get
			{
				return (PFileListItem)base[itemName];
			}
		}

		[IndexerName("PFileListItem")]
		public new PFileListItem this[int index]
		{
			get
			{
				return (PFileListItem)base.get_Item(index);
			}
		}

		/// <summary>
		/// Example: with 3 items and index 0, the new item is appended at position 3 and then moved
		/// to position 0. A failed move, or a null from InsertMember, returns null and sets no
		/// parameters.
		/// </summary>
		public PFileListItem InsertFileListItem(int index, string fileName, string description)
		{
			// The member is created with an empty name, so it can only be reached by index.
			string name = "";
			string className = "_FileListItem";
			PObject pObject = base.InsertMember(className, name);
			PFileListItem pFileListItem;
			if (!this.MoveItem(this.Count - 1, index))
			{
				pFileListItem = null;
			}
			else
			{
				pFileListItem = (PFileListItem)pObject;
			}
			if (pFileListItem == null)
			{
				return null;
			}
			pFileListItem.FileName = fileName;
			pFileListItem.Description = description;
			return pFileListItem;
		}
	}
}
