/*
 * Wraps a native collection whose members are reached by index or by name, with names turned into
 * indexes through GetIndex. Cached item wrappers in m_Items are cleaned or disposed before the
 * base object is released. Enumeration goes through CollectionEnumerator, which reads Count and
 * get_Item live.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
namespace RecoStar
{
	public partial class PCollection : PFolder, ICollection
	{
		/// <summary>
		/// Item wrappers owned by this collection. ClearItems disposes each one and then drops the
		/// list; a null list means there is nothing to release.
		/// </summary>
		private List<PObject> m_Items;

		internal override PObject CloneWrapper()
		{
			return new PCollection();
		}

		internal unsafe PCollection()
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

		public new static PCollection FromString(string serial)
		{
			return (PCollection)PFolder.FromString(serial);
		}

		/// <summary>
		/// Only POperator items are cleaned; other item types are skipped. The loop re-reads
		/// m_Items.Count on every pass rather than keeping a snapshot.
		/// </summary>
		internal override void CleanUp()
		{
			List<PObject> items = this.m_Items;
			if (items != null)
			{
				int num = 0;
				if (num < items.Count)
				{
					do
					{
						POperator pOperator = this.m_Items[num] as POperator;
						if (pOperator != null)
						{
							pOperator.CleanUp();
						}
						num++;
					}
					while (num < this.m_Items.Count);
				}
			}
		}

		/// <summary>
		/// On explicit disposal the items are disposed first, and the finally block makes sure the
		/// base release still runs if an item's Dispose throws. The finalizer path leaves the items
		/// alone.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ClearItems();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		/// <summary>
		/// After every wrapper is disposed the list is cleared and set to null, so a second call
		/// finds null and does nothing.
		/// </summary>
		private void ClearItems()
		{
			List<PObject> items = this.m_Items;
			if (items != null)
			{
				int num = 0;
				if (num < items.Count)
				{
					do
					{
						PObject pObject = this.m_Items[num];
						if (pObject != null)
						{
							((IDisposable)pObject).Dispose();
						}
						num++;
					}
					while (num < this.m_Items.Count);
				}
				this.m_Items.Clear();
				this.m_Items = null;
			}
		}

		/// <summary>
		/// GetIndex results outside 0..Count-1, such as -1 for an unknown name, give null instead
		/// of being passed to the index lookup.
		/// </summary>
		[SpecialName]
		public PObject get_Item(string name)
		{
			int index = this.GetIndex(name);
			if (index >= 0 && index < this.Count)
			{
				return this.get_Item(index);
			}
			return null;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool InsertItem(string name, PObject member)
		{
			return this.InsertMember(name, member);
		}

		/// <summary>
		/// The new member is expected in the last slot, so it is moved from Count - 1 to index. A
		/// null from InsertMember or a failed move both give null.
		/// </summary>
		public PObject InsertItem(int index, string className, string name)
		{
			PObject pObject = this.InsertMember(className, name);
			if (pObject == null)
			{
				return null;
			}
			if (!this.MoveItem(this.Count - 1, index))
			{
				return null;
			}
			return pObject;
		}

		/// <summary>
		/// A null name and an unknown name (index -1) both give null rather than an exception.
		/// </summary>
		public override PObject this[string memberName]
		{
			get
			{
				if (memberName == null)
				{
					return null;
				}
				int index = this.GetIndex(memberName);
				if (index == -1)
				{
					return null;
				}
				return this.get_Item(index);
			}
		}

		/// <summary>
		/// An unknown name passes -1 straight to RemoveItem, whose result is returned as is.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool RemoveMember(string memberName)
		{
			int index = this.GetIndex(memberName);
			return this.RemoveItem(index);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}

		/// <summary>
		/// The collection itself serves as the lock object, and IsSynchronized reports false, so
		/// callers do their own locking.
		/// </summary>
		[TypeConverter(typeof(PObjectToStringConverter))]
		public virtual object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public virtual bool IsSynchronized
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public void CopyTo(PObject[] array1, int index)
		{
			((ICollection)this).CopyTo(array1, index);
		}

		public override PObject this[int index]
		{
			get
			{
				return this.get_Item(index);
			}
		}
	}
}
