/*
 * Walks a folder's member list with a cursor. SelectEntryByIndex or SelectEntryByName sets
 * m_Entry, and the Entry properties read the member at that index. An index out of range gives
 * empty strings and false.
 */
using stdapi;
namespace RecoStar
{
	public partial class PInfo
	{
		private int m_Entry = -1;

		internal unsafe PInfo Attach(PFolder folder)
		{
			this.Set(folder.m_Pointer);
			return this;
		}

		private CObject Entry => this.m_Entry < 0 || this.m_Entry >= this.Count ? null : this.Engine.Members[this.m_Entry];

		public int Count => this.Engine?.Members.Count ?? 0;

		public bool SelectEntryByIndex(int index)
		{
			this.m_Entry = index;
			return this.Entry != null;
		}

		public bool SelectEntryByName(string name)
		{
			return this.SelectEntryByIndex(this.Engine == null ? -1 : this.Engine.IndexOf(name));
		}

		public string EntryName => this.Entry?.Name ?? string.Empty;

		public string EntryClassName => this.Entry?.Class.Name ?? string.Empty;

		public bool EntryIsFolder => this.Entry != null && this.Entry.Class.IsFolder;
	}
}
