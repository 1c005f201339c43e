/*
 * Exposes parsed search-object candidates as a non-generic collection whose size is held in
 * m_Count. Enumeration goes through SearchObjectCandidateEnumerator, and the array copy walks that
 * enumerator and clones each element into the target.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using RecoStar;

namespace RecoStar.Result.Parser
{
  [System.Reflection.DefaultMember("SearchObjectCandidateParser")]
  internal partial class SearchObjectCandidates : ResultParser, ICloneable, ICollection
    {
    internal int m_Count;

    /// <summary>
    /// Resets the instance to empty: no candidates, offset -1 and no bytes.
    /// </summary>
    internal override void Clear()
      {
      m_Count = 0;
      m_Offset = -1;
      m_ByteCount = 0;
      } // Clear

    public virtual object Clone()
      {
      return new SearchObjectCandidates(this, m_Count);
      } // Clone

    public virtual IEnumerator GetEnumerator()
      {
      return new SearchObjectCandidateEnumerator(this);
      }

    public virtual int Count
      {
      get
      {
        return m_Count;
      }
      }

    [System.ComponentModel.TypeConverter(typeof(PObjectToStringConverter))]
    public virtual object SyncRoot
      {
      get
      {
        // Returns the instance itself and reports no synchronization, so callers must lock on it
        // themselves.
        return this;
      }
      }

    public virtual bool IsSynchronized
      {
      [
      return: MarshalAs(UnmanagedType.U1),
      ]
      get
      {
        return false;
      }
      }

    public void CopyTo(SearchObjectCandidateParser[] array1, int index)
      {
      ((ICollection)this).CopyTo(array1, index);
      } // CopyTo

    public virtual void CopyTo(Array array1, int index)
      {
      if (array1 == null)
        throw new ArgumentNullException("array1");

      // The cast gives access to Reset and Dispose, and it throws if the enumerator is another
      // type.
      ResultEnumerator ator = ((ResultEnumerator)this.GetEnumerator());
      try
        {
        ator.Reset();
        while (ator.MoveNext())
          {
          // Only the first dimension is checked, so with length 4 and index 2, a third element
          // throws and the first two stay copied.
          if (index >= array1.GetLength(0))
            throw new ArgumentNullException(this.ToString());

          ICloneable val01 = (ICloneable)ator.Current;
          array1.SetValue(val01.Clone(), index++);
          }
        }
      finally
        {
        // Runs even when the bounds check throws.
        if (ator != null)
          ((IDisposable)ator).Dispose ();
        }
      } // CopyTo
    } // SearchObjectCandidates
}
