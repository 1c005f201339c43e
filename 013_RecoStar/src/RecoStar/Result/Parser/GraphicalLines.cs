/*
 * Presents a document's graphical lines as a non-generic collection. Count comes from m_Count,
 * iteration uses a new GraphicalLineEnumerator, and CopyTo walks that enumerator to fill an array
 * with cloned line parsers.
 */
using System;
using System.Collections;

namespace RecoStar.Result.Parser
{
	/// <summary> Holds a collection of graphical lines.
	/// 
	/// </summary>
	/// <example>How to access properties.
	/// <code>
	/// GraphicalLine line = xxx;
	/// </code>
	/// </example>
	/// <seealso cref="DocumentParser"></seealso>
	/// <seealso cref="GraphicalLineParser"></seealso>
	internal partial class GraphicalLines : ResultParser, ICloneable, ICollection
	{
		internal int m_Count;

		public virtual object Clone()
		{
			// Passes this collection and its current m_Count to the copying constructor.
			return new GraphicalLines(this, m_Count);
		}

		internal override void Clear()
		{
			// Puts the collection in the empty state: Count then reports 0, the offset is -1 and
			// the byte count is 0.
			m_Count = 0;
			m_Offset = -1;
			m_ByteCount = 0;
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
			return new GraphicalLineEnumerator(this);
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
			[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public void CopyTo(GraphicalLineParser[] array1, int index)
		{
			CopyTo((System.Array)array1, index);
		}

		public virtual void CopyTo(System.Array array1, int index)
		{
			if (array1 == null)
				throw new System.ArgumentNullException("array1");
			IEnumerator graphicalLineEnumerator = GetEnumerator();
			graphicalLineEnumerator.Reset();
			if (graphicalLineEnumerator.MoveNext())
			{
				int i = index;
				do
				{
					// Slots are filled from index onward. With index 2 and an array of length 5,
					// three lines go into slots 2 to 4, and a fourth line throws.
					if (i < array1.GetLength(0))
					{
						// Current is the enumerator's own parser, which the enumerator disposes on
						// Dispose, so each slot gets a clone instead.
						ICloneable line = (ICloneable)graphicalLineEnumerator.Current;
						array1.SetValue(line.Clone(), i);
						++i;
					}
					else
					{
						throw new System.ArgumentNullException(ToString());
					}
				}
				while (graphicalLineEnumerator.MoveNext());
			}
			IDisposable disposable = graphicalLineEnumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}
}
