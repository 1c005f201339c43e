/*
 * Defines the four states a background step can be in, and two identical enumerators that walk a
 * PCollection by index. Idle is the first member and so has value 0, the value the worker's IsBusy
 * treats as not busy. Each enumerator starts before the first item, advances while an index
 * remains and reads items through get_Item.
 */
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace RecoStar
{
    namespace Runtime
    {

        public enum BackgroundState
        {
            Idle,
            Initializing,
            Working,
            Terminating,
        }

        internal class MetadataItemCollectionEnumerator : IEnumerator
        {
            private int m_Position;
            private PCollection m_pCollection;
            public MetadataItemCollectionEnumerator(PCollection Collection)
            {
                m_Position = -1;
                m_pCollection = Collection;
            }

            /// <summary>
            /// Count is read on each call. With Count 3 it returns true three times, leaving the
            /// position at 0, 1 and 2, then false; with Count 0 it returns false at once.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (m_Position < m_pCollection.Count - 1)
                {
                    m_Position++;
                    return true;
                }

                return false;
            }
            /// <summary>
            /// Valid only after MoveNext returned true; it reads the collection at call time rather
            /// than caching the item.
            /// </summary>
            public virtual object Current
            {
                get
                {
                    return m_pCollection.get_Item(m_Position);
                }
            }
            /// <summary>
            /// Returns to -1 so the next MoveNext yields the first item again.
            /// </summary>
            public virtual void Reset()
            {
                m_Position = -1;
            }
        }

        internal class ResultOperatorCollectionEnumerator : IEnumerator
        {
            private int m_Position;
            private PCollection m_pCollection;
            public ResultOperatorCollectionEnumerator(PCollection Collection)
            {
                m_Position = -1;
                m_pCollection = Collection;
            }

            /// <summary>
            /// Same logic as MetadataItemCollectionEnumerator.MoveNext: the position moves to the
            /// next index while one remains below Count.
            /// </summary>
            [return: MarshalAs(UnmanagedType.U1)]
            public virtual bool MoveNext()
            {
                if (m_Position < m_pCollection.Count - 1)
                {
                    m_Position++;
                    return true;
                }

                return false;
            }

            public virtual object Current
            {
                get
                {
                    return m_pCollection.get_Item(m_Position);
                }
            }
            public virtual void Reset()
            {
                m_Position = -1;
            }
        }
    }
}
