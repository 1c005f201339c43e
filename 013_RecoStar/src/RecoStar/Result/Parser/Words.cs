using System;

namespace RecoStar.Result.Parser
{
/// <summary>
/// A sequence of <see cref="WordParser" />s.
/// </summary>
internal partial class Words : ResultParser, ICloneable, System.Collections.ICollection
{
	/// <summary>
	/// Number of WordParser items in the parsed block. Count returns it and Clear sets it back to
	/// 0.
	/// </summary>
	internal int m_Count;

	/// <summary>
	/// Creates a new Words from an existing one (clone).
	/// </summary>
	///
	/// <returns>An new Words object that is a copy of the current (instance)
	/// object.</returns>
	///
	/// <seealso cref="System.ICloneable">ICloneable Interface</seealso>
	public virtual object Clone()
	{
		Words Clone = new Words(this, m_Count);
		return Clone;
	}

	/// <summary>
	/// Reinitializes the object as if it were newly created.
	/// </summary>
	internal override void Clear()
	{
		// Resets only the bookkeeping. Zero items, offset -1 and byte count 0 put the collection
		// back in its unparsed state.
		m_Count		= 0;

		m_Offset	= -1;
		m_ByteCount	= 0;
	}

	/// <summary>
	/// Returns an enumerator that can iterate through the Words.
	/// </summary>
	///
	/// <returns>An IEnumerator for the entire Words.</returns>
	///
	/// <seealso cref="IEnumerable.GetEnumerator">IEnumerable.GetEnumerator Method
	/// </seealso>
	public virtual System.Collections.IEnumerator GetEnumerator()
	{
		System.Collections.IEnumerator enumerator = new WordEnumerator(this);

		return enumerator;
	}

	public virtual int Count
	{
		get
		{
			return m_Count;
		}
	}

	/// <summary>
	/// Returns the collection itself. IsSynchronized is false, so callers that share this
	/// collection between threads must lock on this object themselves.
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
	/// Copies the Words elements to the specified Words Array, starting
	/// at a particular array index.
	/// </summary>
	///
	/// <param name="array">
	/// Destination array. 
	/// </param>
	/// <param name="index">
	/// Index in the destination array at which copying begins.
	/// </param>
	///
	/// <exception cref="System.ArgumentNullException">
	/// <paramref name="array">array</paramref> is a null reference
	/// (<b>Nothing</b> in Visual&nbsp;Basic).
	/// </exception>
	///
	/// <exception cref="System.ArgumentNullException">
	/// ValueType of this and <paramref name="array"/> does not match
	/// the ValueType of array.
	/// </exception>
	///
	/// <exception cref="System.RankException">
	/// <paramref name="array">array</paramref> is
	/// multidimensional.
	/// </exception>
	///
	/// <exception cref="System.ArgumentOutOfRangeException">
	/// <paramref name="index">index</paramref> is outside the
	/// range of valid indexes for the destination
	/// <paramref name="array">array</paramref>.
	/// </exception>
	///
	/// <exception cref="System.ArgumentException">
	/// <paramref name="index">index</paramref> is equal to or greater than the
	/// length of <paramref name="array">array</paramref>, or the number of
	/// elements in the source collection is greater than the
	/// available space from <paramref name="index">index</paramref> to the
	/// end of the destination <paramref name="array">array</paramref>.
	/// </exception>
	///
	/// <seealso cref="System.Collections.ICollection.CopyTo"/>
	public void CopyTo(WordParser[] array1, int index)
	{
		((System.Collections.ICollection) this).CopyTo(array1, index);
	}

	public virtual void CopyTo(Array array1, int index)
	{
		if (array1 == null)
		{
			throw new ArgumentNullException("array1");
		}
		else
		{
			// delegate the copying of the array
			ResultEnumerator enumerator = (ResultEnumerator) this.GetEnumerator();
			try
			{
				enumerator.Reset();
				// An empty collection writes nothing and returns without a bounds check, even when
				// index lies outside the array.
				if (enumerator.MoveNext())
				{
					for (int position = index; ; position++)
					{
						// The bound is checked before each write, so an overflow stops after the
						// items that fit. Example: 3 items, index 2 and an array of length 4 fill
						// positions 2 and 3, then the third item throws.
						if (position >= array1.GetLength(0))
						{
							throw new ArgumentNullException(this.ToString());
						}
						// Current is the parser held in the enumerator's own field, which is
						// disposed along with the enumerator. Storing a clone keeps each array
						// entry independent of it.
						ICloneable current = (ICloneable) enumerator.Current;
						array1.SetValue(current.Clone(), position);
						if (!enumerator.MoveNext())
						{
							break;
						}
					}
				}
			}
			finally
			{
				// The finally also runs when the bounds check throws, so the enumerator and its
				// parser are released on every path.
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
	}
} // class Words

/// <summary>
/// The enumerator for <see cref="WordParser" />.
/// </summary>
internal partial class WordEnumerator : ResultEnumerator
{
	private Words			m_Words;
	private WordParser		m_WordParser;
	private int				m_Count;

	/// <summary>
	/// Parses a result item, passing on the encoding of the parent
	/// collection.
	/// </summary>
	/// <param name="Word">Result item to be filled.</param>
	/// <param name="p">Unsafe pointer to the shared memory containing the
	/// result item.</param>
	/// <param name="ByteCount">Size of the result item in bytes.</param>
	public unsafe bool Parse(WordParser Word, long* p, int ByteCount)
	{
		// The word and its Characters must take the parent's encoding before Word.Parse reads the
		// block. Otherwise their text is decoded with whatever encoding they held before.
		int encoding = m_Words.Encoding;
		Word.Encoding = encoding;
		((ResultParser) Word.Characters).Encoding = encoding;
		return Word.Parse(p, ByteCount);
	}

	public override object Current
	{
		get
		{
			return (WordParser) m_WordParser;
		}
	}

	/// <summary>
	/// Releases the resources used by this <see cref="T:System.Object" />.
	/// </summary>
	/// <param name="disposing">A value of <b>false</b> when disposed implicitly.
	/// Example: by destructor.</param>
	///
	/// <filterpriority>2</filterpriority>
	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		// Managed parts are released only on explicit disposal. The finally still runs the base
		// cleanup if that release throws.
		if (disposing)
		{
			try
			{
				// release managed resources
				Dispose();
			}
			finally
			{
				base.Dispose(true);
			}
		}
		else
		{
			base.Dispose(false);
		}
	}

	private void Dispose()
	{
		// The parent collection is not owned here, so its reference is only dropped. The current
		// parser belongs to the enumerator and is disposed.
		m_Words = null;

		{
			WordParser Word = m_WordParser;
			if (Word != null)
			{
				((System.IDisposable) Word).Dispose();
			}
		}
		m_WordParser = null;
	}
} // class WordEnumerator
} // RecoStar.Result.Parser
