/*
 * Exposes a block of pixel counter results as a non-generic ICollection of PixelCounterParser
 * items. Enumeration is delegated to a PixelCounterEnumerator bound to this instance. CopyTo
 * copies a clone of each enumerated item into an array. Clear empties the collection by zeroing
 * the count and resetting the inherited offset and byte count.
 */
using System;
using System.CodeDom.Compiler;
using System.Resources;

using RecoStar;

namespace RecoStar.Result.Parser
{
	internal partial class PixelCounters : ResultParser, ICloneable, System.Collections.ICollection
	{
        #region Variables

		/// <summary>
		/// Number of pixel counters. Count returns it and Clone passes it on.
		/// </summary>
		internal int m_Count      = 0;

        #endregion

        #region Clone

        public virtual object Clone()
		{
			return new PixelCounters(this, m_Count);
		} 

        #endregion

        #region Clear

        internal override void Clear()
		{
			m_Count = 0;
			m_Offset = -1;
			m_ByteCount = 0;
		}

        #endregion

        #region Implementation of ICollection

        public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return new PixelCounterEnumerator(this);
		}
	
		public virtual int Count
		{
			get
			{
				return m_Count; 
			}
		}

		public virtual object SyncRoot
		{
			get
			{
				// Synchronization is left to callers, who can lock on the collection itself.
				// IsSynchronized therefore returns false.
				return this; 
			}
		}

		public virtual bool IsSynchronized
		{
			get    
			{
				return false; 
			}
		}
        /// <summary>
        /// The cast forces the System.Array overload. Without it, the call would pick this
        /// PixelCounterParser[] overload again and never return.
        /// </summary>
        public void CopyTo(PixelCounterParser[] array1, int index)
        {
            ((System.Collections.ICollection)this).CopyTo(array1, index);
        }
		public virtual void CopyTo(System.Array array1, int index)
		{
			if (array1 == null)
			{
                throw new System.ArgumentNullException("array1");
			}
			RecoStar.Result.Parser.ResultEnumerator enumerator = (RecoStar.Result.Parser.ResultEnumerator)this.GetEnumerator();
			// Reset makes the copy start at the first element. If MoveNext is false right away,
			// the array is not changed.
			enumerator.Reset();
			if (enumerator.MoveNext())
			{
				// Items go into consecutive slots starting at index. For example, index 1 with
				// four items fills slots 1 through 4.
				System.Int32 arrayIndex = index;
				do 
				{
					if (arrayIndex >= array1.GetLength(0))
					{
						throw new System.ArgumentNullException(this.ToString());
					}
                    
					System.ICloneable I = (System.ICloneable)enumerator.Current;
					// A clone is stored so each array slot has its own object rather than one
					// shared with the enumerator.
					array1.SetValue(I.Clone(), arrayIndex);
					arrayIndex = arrayIndex + 1;
				}
					while (enumerator.MoveNext());
			} 

			if (enumerator != null) 
			{
				enumerator.Dispose();
			}
		}

        #endregion
	}
}
