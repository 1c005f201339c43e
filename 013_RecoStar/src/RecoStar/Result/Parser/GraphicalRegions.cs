/*
 * Presents a document's graphical regions as a non-generic collection whose Count is m_Count.
 * Enumeration and CopyTo both run through a new GraphicalRegionEnumerator, and CopyTo stores
 * clones of each region.
 */
using System;
using System.Collections;

namespace RecoStar.Result.Parser
{
	/// <summary> Holds a collection of graphical regions.
	/// 
	/// </summary>
	/// <seealso cref="DocumentParser"></seealso>
	/// <seealso cref="GraphicalRegionParser"></seealso>
	internal partial class GraphicalRegions : ResultParser, ICloneable, ICollection
	{
		internal int m_Count;

		public virtual object Clone()
		{
			return new GraphicalRegions(this, m_Count);
		}

		internal override void Clear()
		{
			// Empties the collection: Count becomes 0, the offset -1 and the byte count 0.
			m_Count = 0;
			m_Offset = -1;
			m_ByteCount = 0;
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return new GraphicalRegionEnumerator(this);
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
				// SyncRoot is the collection itself and IsSynchronized is false, so callers that
				// share it across threads lock on it themselves.
				return this;
			}
		}

		public virtual bool IsSynchronized
		{
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public void CopyTo(GraphicalRegionParser[] array1, int index)
		{
			CopyTo((System.Array)array1, index);
		}

		public virtual void CopyTo(System.Array array1, int index)
		{
			if (array1 == null)
				throw new System.ArgumentNullException("array1");
			IEnumerator graphicalRegionEnumerator = GetEnumerator();
			graphicalRegionEnumerator.Reset();
			if (graphicalRegionEnumerator.MoveNext())
			{
				int i = index;
				do
				{
					if (i < array1.GetLength(0))
					{
						// Each Current is cloned because the enumerator disposes its own parser on
						// Dispose. With index 1 and an array of length 3, two regions fill slots 1
						// and 2, and a third throws.
						ICloneable region = (ICloneable)graphicalRegionEnumerator.Current;
						array1.SetValue(region.Clone(), i);
						++i;
					}
					else
					{
						throw new System.ArgumentNullException(ToString());
					}
				}
				while (graphicalRegionEnumerator.MoveNext());
			}
			IDisposable disposable = graphicalRegionEnumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
}
