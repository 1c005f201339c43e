/*
 * Exposes a run of font proposals in a parsed result as a non-generic collection. The item count
 * is kept in m_Count, which Clear resets along with the inherited offset and byte count.
 * Enumeration is handed to FontProposalEnumerator, and CopyTo walks that enumerator to fill an
 * array with clones. The collection is its own SyncRoot and reports that it is not synchronized,
 * so callers must lock on it themselves.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections;
using System.Reflection;

namespace RecoStar.Result.Parser
{
  /// <summary>
  /// Strongly-typed collection of FontProposalParser.
  /// </summary>
  [DefaultMemberAttribute("FontProposalParser")]
  internal partial class FontProposals: ResultParser, ICloneable, ICollection
  {
    internal int m_Count;

    internal override void Clear()
    {
      // Returns to the empty state: no items, an offset of -1 and zero bytes.
      m_Count = 0;
      m_Offset = -1;
      m_ByteCount = 0;
    }
        
    #region ICloneable Members 

    [DebuggerStepThrough]
    public virtual object Clone()
    {
      return  new FontProposals(this, m_Count);
    }

    #endregion

    #region IEnumerable Members 

    [DebuggerStepThrough()]
    public virtual IEnumerator GetEnumerator()
    {
      return new FontProposalEnumerator(this as FontProposals);
    }

    #endregion

    #region ICollection Members

    public virtual Int32 Count
    {
      [DebuggerStepThrough()]
      get { return m_Count; }           
    }

    [TypeConverter(typeof(PObjectToStringConverter))]
    public virtual object SyncRoot
    {
      [DebuggerStepThrough()]
      get { return this; }
    }

    public virtual bool IsSynchronized
    {
      [DebuggerStepThrough()]
      get { return false; }
    }

    /// <summary>
    /// The interface cast sends the call to the virtual Array overload below, which does the
    /// copying.
    /// </summary>
    public void CopyTo(FontProposalParser[] array1, int index)
    {
      ((ICollection)this).CopyTo(array1, index);              
    }
    
    [DebuggerStepThrough()]
    public virtual void CopyTo(Array array1, int index)
    {
      if (array1 == null)
        throw new ArgumentNullException("array1");

      // Copy existing items
      ResultEnumerator enumerator1 = (ResultEnumerator)GetEnumerator();
      enumerator1.Reset();
      // An empty collection never enters the loop, so nothing is written to the array.
      if (enumerator1.MoveNext())
      {
        // Writing starts at the caller's index. With three items and an index of 4, the clones
        // land in slots 4, 5 and 6.
        Int32 index1 = index;

        while (true)
        {
          if (index1 < array1.GetLength(0))
          {
            ICloneable  result1 = (ICloneable)enumerator1.Current;
            // Each slot gets the item's Clone() result rather than the enumerated object itself.
            array1.SetValue(result1.Clone(), index1);
            index1 ++;
            if (!enumerator1.MoveNext())
              break;
          }
          else
            throw new ArgumentNullException(ToString());          
        }
      }
      if (enumerator1 != null)
        ((IDisposable)enumerator1).Dispose();
    }
    #endregion
  }
}
