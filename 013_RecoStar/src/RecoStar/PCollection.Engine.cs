/*
 * Gives indexed access to the engine object's member list and wraps each member on demand.
 * Wrappers are cached in m_Items, so repeated lookups of one member return the same wrapper.
 * Removing an item disposes its cached wrapper and drops its m_Members entry before the engine
 * removes the member. Moving an item only reorders the engine list and leaves the caches alone.
 */
using System;
using System.Collections.Generic;
using stdapi;
namespace RecoStar
{
	public partial class PCollection
	{
		public int Count => this.Engine?.Members.Count ?? 0;

		public int GetIndex(string name)
		{
			return this.Engine == null ? -1 : this.Engine.IndexOf(name);
		}

		/// <summary>
		/// Cached wrapper of the item at index; null when the index is out of range.
		/// </summary>
		public PObject get_Item(int index)
		{
			if (index < 0 || index >= this.Count)
				return null;
			CObject item = this.Engine.Members[index];
			if (this.m_Items == null)
				this.m_Items = new List<PObject>();
			// The cache is searched by engine object rather than by position, so a cached wrapper
			// still matches after MoveItem shifts the indexes.
			PObject wrapper = this.m_Items.Find(w => w.Engine == item);
			if (wrapper == null)
			{
				wrapper = PObject.Wrap(item, this);
				this.m_Items.Add(wrapper);
			}
			return wrapper;
		}

		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < this.Count; i++)
				array.SetValue(this.get_Item(i), index + i);
		}

		public bool MoveItem(int from, int to)
		{
			if (from < 0 || from >= this.Count || to < 0 || to >= this.Count)
				return CObject.Fail("'{0}' cannot move an item from {1} to {2}.", this.Name, from, to);
			CObject item = this.Engine.Members[from];
			this.Engine.Members.RemoveAt(from);
			this.Engine.Members.Insert(to, item);
			return true;
		}

		public bool RemoveItem(int index)
		{
			if (index < 0 || index >= this.Count)
				return CObject.Fail("'{0}' has no item at {1}.", this.Name, index);
			CObject item = this.Engine.Members[index];
			PObject wrapper = this.m_Items?.Find(w => w.Engine == item);
			if (wrapper != null)
			{
				this.m_Items.Remove(wrapper);
				((IDisposable)wrapper).Dispose();
			}
			this.m_Members?.Remove(item.Name);
			return this.Engine.Remove(index);
		}

		public bool RemoveAllItems()
		{
			// Index 0 is removed each time because every removal shifts the rest down; the first
			// failure stops the loop and leaves the remaining items in place.
			while (this.Count > 0)
				if (!this.RemoveItem(0))
					return false;
			return true;
		}
	}
}
