using System;
using System.CodeDom.Compiler;
using System.Resources;

using RecoStar;

namespace RecoStar.Result.Parser
{
	internal partial class ReadAreas : ResultParser, ICloneable, System.Collections.ICollection
	{
        #region Variables

		/// <summary>
		/// Count of items as parsed; Clear sets it to zero.
		/// </summary>
		internal int m_Count      = 0;

        #endregion

        #region Clone

        /// <summary>
        /// The clone takes the current count, so a cleared collection clones as empty.
        /// </summary>
        public virtual object Clone()
		{
			return new ReadAreas(this, m_Count);
		} 

        #endregion

        #region Clear

        /// <summary>
        /// An offset of -1 and a byte count of zero mark the collection as empty.
        /// </summary>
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
			return new ReadAreaEnumerator(this);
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
        public void CopyTo(ReadAreaParser[] array1, int index)
        {
            ((System.Collections.ICollection)this).CopyTo(array1, index);
        }
		/// <summary>
		/// Copies clones of the read areas from index onward; the caller gets independent objects.
		/// </summary>
		public virtual void CopyTo(System.Array array1, int index)
		{
			if (array1 == null)
			{
                throw new System.ArgumentNullException("array1");
			}
			RecoStar.Result.Parser.ResultEnumerator enumerator = (RecoStar.Result.Parser.ResultEnumerator)this.GetEnumerator();
			enumerator.Reset();
			if (enumerator.MoveNext())
			{
				System.Int32 arrayIndex = index;
				do 
				{
					// Stops with an exception when the array is too short; the slots before that
					// point are already written.
					if (arrayIndex >= array1.GetLength(0))
					{
						throw new System.ArgumentNullException(this.ToString());
					}
                    
					System.ICloneable I = (System.ICloneable)enumerator.Current;
					array1.SetValue(I.Clone(), arrayIndex);
					arrayIndex = arrayIndex + 1;
				}
					while (enumerator.MoveNext());
			} 

			if (enumerator != null) 
			{
				// Skipped when the loop throws, so disposal only happens after a full copy.
				enumerator.Dispose();
			}
		}

        #endregion
	}
}
