/*
 * Collection view over a block of barcode results. Count comes from m_Count, enumeration goes
 * through a BarCodeEnumerator bound to this block, and CopyTo fills an array with clones of every
 * enumerated parser. Clear marks the block as empty by setting m_Offset to -1, which
 * ResultEnumerator.MoveNext checks before any search.
 */
namespace RecoStar.Result.Parser
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    internal partial class BarCodes : ResultParser, ICloneable, ICollection
    {
        // Fields
        internal int m_Count;

        // Methods
        public virtual object Clone()
        {
            // Copies through the copy constructor, passing the current element count.
            return new BarCodes(this, m_Count);
        }

        internal override void Clear()
        {
            m_Count = 0;
            m_Offset = -1;
            m_ByteCount = 0;
        }

        public virtual IEnumerator GetEnumerator()
        {
            return new BarCodeEnumerator(this);
        }

        public void CopyTo(BarCodeParser[] array1, int index)
        {
            ((ICollection) this).CopyTo(array1, index);
        }

        /// <summary>
        /// Copying always begins at the first entry, because the enumerator is reset before it is
        /// used. Elements land at index, index+1 and so on, and a throw happens once position
        /// reaches the length of the array's first dimension.
        /// </summary>
        public virtual void CopyTo(Array array1, int index)
        {
            if (array1 == null)
            {
                throw new ArgumentNullException("array1");
            }
            var result = (ResultEnumerator) GetEnumerator();
            result.Reset();
            if (result.MoveNext())
            {
                var position = index;
                do
                {
                    if (position >= array1.GetLength(0))
                    {
                        // ReSharper disable NotResolvedInText
                        throw new ArgumentNullException(ToString());
                        // ReSharper restore NotResolvedInText
                    }
                    var icloneable = (ICloneable) result.Current;
                    array1.SetValue(icloneable.Clone(), position);
                    position++;
                }
                while (result.MoveNext());
            }

            // Disposing the enumerator drops its reference to this collection and disposes the
            // parser it held.
            if (result != null)
            {
                ((IDisposable) result).Dispose();
            }
        }

        // Properties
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
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return false;
            }
        }
    }
}
