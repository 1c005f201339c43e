/*
 * Collection view over a block of character results, built the same way as BarCodes. Count reads
 * m_Count, GetEnumerator returns a CharacterEnumerator over this block, and CopyTo stores a clone
 * of each enumerated item. Clear zeroes the count and byte count and sets m_Offset to -1, the
 * value ResultEnumerator.MoveNext treats as having nothing to enumerate.
 */
namespace RecoStar.Result.Parser
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [DefaultMember("CharacterParser")]
    internal partial class Characters : ResultParser, ICloneable, ICollection
    {
        // Fields
        internal int m_Count;

        // Methods
        internal override void Clear()
        {
            m_Count = 0;
            m_Offset = -1;
            m_ByteCount = 0;
        }

        public virtual object Clone()
        {
            return new Characters(this, m_Count);
        }

        /// <summary>
        /// Typed overload that forwards to the Array overload through the ICollection interface.
        /// </summary>
        public void CopyTo(CharacterParser[] array1, int index)
        {
            ((ICollection) this).CopyTo(array1, index);
        }

        public virtual IEnumerator GetEnumerator()
        {
            return new CharacterEnumerator(this);
        }

        public virtual void CopyTo(Array array1, int index)
        {
            if (array1 == null)
            {
                throw new ArgumentNullException("array1");
            }
            // The enumerator is reset before the first MoveNext, so copying starts at the block's
            // first entry. Example: with three characters and index 2, the clones go to slots 2, 3
            // and 4, so the array needs at least five slots.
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

        [TypeConverter(typeof(PObjectToStringConverter))]
        public virtual object SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Reports no synchronization, and SyncRoot is the collection itself.
        /// </summary>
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
