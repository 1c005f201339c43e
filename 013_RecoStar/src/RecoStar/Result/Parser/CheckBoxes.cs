/*
 * Exposes a block of check-box results as a non-generic ICollection. Count comes from m_Count, and
 * enumeration goes through a CheckBoxEnumerator built on this instance. CopyTo walks that
 * enumerator and puts a clone of each element into the target array. Clear resets the count
 * together with the inherited offset and byte count, so the instance reads as empty.
 */
using System;
using System.CodeDom.Compiler;
using System.Resources;

using RecoStar;

namespace RecoStar.Result.Parser
{
	internal partial class CheckBoxes : ResultParser, ICloneable, System.Collections.ICollection
	{
        #region Variables

		/// <summary>
		/// Number of elements. Count returns it and Clone hands it to the new copy.
		/// </summary>
		internal int m_Count      = 0;

        #endregion

        #region Clone

        public virtual object Clone()
		{
			// The copy is built from this instance and its current count.
			return new CheckBoxes(this, m_Count);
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
			return new CheckBoxEnumerator(this);
		}
	
		public virtual int Count
		{
			get
			{
				return m_Count; 
			}
		}

		/// <summary>
		/// Callers that need thread safety lock on the collection itself. IsSynchronized is false
		/// because nothing here takes a lock.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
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
        /// The cast routes the call to the System.Array overload. Without it, overload resolution
        /// would pick this more specific CheckBoxParser[] method again and it would call itself.
        /// </summary>
        public void CopyTo(CheckBoxParser[] array1, int index)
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
			// Reset before the first MoveNext so copying starts at the first element. With no
			// elements the loop body never runs and nothing is written.
			enumerator.Reset();
			if (enumerator.MoveNext())
			{
				// Elements fill consecutive slots from index onward. For example, index 2 with
				// three elements fills slots 2, 3 and 4.
				System.Int32 arrayIndex = index;
				do 
				{
					if (arrayIndex >= array1.GetLength(0))
					{
						throw new System.ArgumentNullException(this.ToString());
					}
                    
					System.ICloneable I = (System.ICloneable)enumerator.Current;
					// A clone is stored rather than the object Current returned, so the array
					// holds its own copies.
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
