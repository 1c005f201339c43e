/*
 * Holds cloned read-area parsers in a list and answers lookups by name, full name or number. Each
 * kind of lookup uses its own dictionary, built lazily on the first lookup of that kind. Init
 * fills the list from a ReadAreas enumeration. Disposal disposes every parser, empties the list
 * and drops the dictionaries.
 */
using System;
using System.Collections.Generic;

namespace RecoStar.Result.Parser
{
	[System.Reflection.DefaultMemberAttribute("Item")]
	internal class ReadAreaCollection : List<ReadAreaParser>, IReadAreaCollection, IDisposable
	{
		internal Dictionary<string, ReadAreaParser> m_DictionaryNames;
		internal Dictionary<string, ReadAreaParser> m_DictionaryFullNames;
		internal Dictionary<int, ReadAreaParser> m_DictionaryNumbers;

		internal void InitNameTable()
		{
			m_DictionaryNames = new Dictionary<string, ReadAreaParser>();
			for (int i = 0; i < Count; i++)
			{
				ReadAreaParser readArea = this[i];
				// When two read areas share a name, the first in list order is kept and later ones
				// are skipped, so Add is never called twice for one key.
				if (!m_DictionaryNames.ContainsKey(readArea.Name))
				{
					m_DictionaryNames.Add(readArea.Name, readArea);
				}
			}
		}

		internal void InitFullNameTable()
		{
			m_DictionaryFullNames = new Dictionary<string, ReadAreaParser>();
			for (int i = 0; i < Count; i++)
			{
				ReadAreaParser readArea = this[i];
				if (!m_DictionaryFullNames.ContainsKey(readArea.FullName))
				{
					m_DictionaryFullNames.Add(readArea.FullName, readArea);
				}
			}
		}

		internal void InitNumberTable()
		{
			m_DictionaryNumbers = new Dictionary<int, ReadAreaParser>();
			for (int i = 0; i < Count; i++)
			{
				ReadAreaParser readArea = this[i];
				if (!m_DictionaryNumbers.ContainsKey((int)readArea.Number))
				{
					// Keys are Number cast to int, matching the int parameter of
					// GetReadAreaByNumber.
					m_DictionaryNumbers.Add((int)readArea.Number, readArea);
				}
			}
		}

		public virtual ReadAreaParser GetReadAreaByName(string name)
		{
			// The table is built once from the items present now and reused until disposal sets it
			// back to null. A name not in it yields null rather than an exception.
			if (m_DictionaryNames == null)
			{
				InitNameTable();
			}
			if (m_DictionaryNames.ContainsKey(name))
			{
				return m_DictionaryNames[name];
			}
			return null;
		}

		public virtual ReadAreaParser GetReadAreaByFullName(string fullName)
		{
			if (m_DictionaryFullNames == null)
			{
				InitFullNameTable();
			}
			if (m_DictionaryFullNames.ContainsKey(fullName))
			{
				return m_DictionaryFullNames[fullName];
			}
			return null;
		}

		public virtual ReadAreaParser GetReadAreaByNumber(int Number)
		{
			if (m_DictionaryNumbers == null)
			{
				InitNumberTable();
			}
			if (m_DictionaryNumbers.ContainsKey(Number))
			{
				return m_DictionaryNumbers[Number];
			}
			return null;
		}

		public void Init(ReadAreas readAreas)
		{
			using (ReadAreaEnumerator readAreaEnumerator = (ReadAreaEnumerator)readAreas.GetEnumerator())
			{
				readAreaEnumerator.Reset();
				if (readAreaEnumerator.MoveNext())
				{
					do
					{
						// Each enumerated area is cloned before it is added, so the list owns its
						// own copies, which it later disposes. Items are appended to any already
						// in the list.
						ReadAreaParser readArea = (ReadAreaParser)((ICloneable)readAreaEnumerator.Current).Clone();
						Add(readArea);
					}
					while (readAreaEnumerator.MoveNext());
				}
			}
		}

		private void MyDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			// When disposing is false, nothing is released.
			if (disposing)
			{
				// dispose ReadAreaParsers
				for (int i = 0; i < Count; ++i)
				{
					if (this[i] != null)
					{
						ReadAreaParser readArea = this[i];
						if (readArea != null)
						{
							readArea.Dispose();
						}
					}
				}
				Clear();
				m_DictionaryNames = null;
				m_DictionaryFullNames = null;
				m_DictionaryNumbers = null;
			}
		}

		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			MyDispose(disposing);
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
