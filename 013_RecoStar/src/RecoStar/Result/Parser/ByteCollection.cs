/*
 * Gives byte-typed access to the untyped list held by CollectionBase. Each member forwards
 * straight to List, which stores each byte boxed as an object.
 */
using System;

namespace RecoStar.Result.Parser
{
	/// <summary>
	/// Strongly-typed collection of Byte.
	/// </summary>
	internal class ByteCollection: System.Collections.CollectionBase
	{
		public byte this[int index]
		{
			get
			{
				// Unboxes the stored object back to byte. An index outside 0..Count-1 makes List
				// throw.
				return ((byte)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}

		public int Add(byte value)
		{
			return (List.Add(value));
		}

		public int IndexOf(byte value)
		{
			return (List.IndexOf(value));
		}

		public void Insert(int index, byte value)
		{
			List.Insert(index, value);
		}

		public void Remove(byte value)
		{
			List.Remove(value);
		}

		public bool Contains(byte value)
		{
			return (List.Contains(value));
		}
        
    /// <summary>
		/// Class default constructor. 
		/// </summary>
		public ByteCollection()
			: base()
		{
		}
	}
}
