using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Result.Parser
{

/// <summary>
/// The recognition result of a segment (sequence of words that have the same
/// <see cref="FontProposalParser">FontProposal</see>
/// objects in <see cref="TextLineSegmentParser.FontProposals">FontProposals
///</see> parent collection). 
/// </summary>
[TypeConverter(typeof(ExpandableResultParserConverter))]
public partial class TextLineSegmentParser : ResultParser, ICloneable
{
	/// <summary>
	/// The child collections are owned by this segment. Dispose releases them, and Clear empties
	/// them in place.
	/// </summary>
	private FontProposals			m_FontProposals;
	private Words					m_Words;
	private Characters				m_Characters;
	private Geometry				m_Geometry;
	private Geometry				m_CapitalHeightGeometry;
	private int						m_CapitalHeight;
	private int						m_FontSize;
	private int						m_Thickness;
	private EPitch					m_Pitch;
	private EFont					m_Font;
	private EFontFamily				m_FontFamily;
	private EFontFamilySource		m_FontFamilySource;
	private EStyle					m_Style;

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		// Children are released only on explicit disposal. The finally still runs the base cleanup
		// if releasing one of them throws.
		if (disposing)
		{
			try
			{
				// release managed resources
				{
					Words Words = m_Words;
					if (Words != null)
					{
						((System.IDisposable) Words).Dispose();
					}
				}
				{
					Characters Characters = m_Characters;
					if (Characters != null)
					{
						((System.IDisposable) Characters).Dispose();
					}
				}
				{
					FontProposals FontProposals = m_FontProposals;
					if (FontProposals != null)
					{
						((System.IDisposable) FontProposals).Dispose();
					}
				}
				{
					// The as-cast lets a Geometry that does not implement IDisposable pass without
					// an exception.
					System.IDisposable disposable = m_CapitalHeightGeometry as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				{
					// Called after the children are released, so the runtime does not run the
					// finalizer for this object later.
					System.GC.SuppressFinalize(this);
				}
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

	#region "properties"

	/// <summary>
	/// Collection containing one <see cref="FontProposalParser">FontProposal
	/// </see> object defining shape family and OCR font
	/// </summary>
	[Browsable(true)]
	public ICollection FontProposals
	{
		get
		{
			return m_FontProposals;
		}
	}

	/// <summary>
	/// Collection containing recognized words of this text line
	/// </summary>
	[Browsable(false)]
	public ICollection Words
	{
		get
		{
			return m_Words;
		}
	}

	/// <summary>
	/// Collection containing recognized characters of this text line,
	/// also containing spaces
	/// </summary>
	[XmlIgnore()]
	[Browsable(false)]
	public ICollection Characters
	{
		get
		{
			return m_Characters;
		}
	}

	/// <summary>
	/// Quadrilateral object containing four points defining the geometric
	/// location of this text line segment
	/// </summary>
	[Category("General")]
	public Geometry Geometry
	{
		get
		{
			return m_Geometry;
		}
	}

	/// <summary>
	/// Quadrilateral object containing the bottom points of the rectangle that
	/// most frequently confines lower case letters and the top points of the
	/// rectangle that most frequently confines upper (i.e. capital) letters
	/// </summary>
	[Category("General")]
	public Geometry CapitalHeightGeometry
	{
		get
		{
			return this.m_CapitalHeightGeometry;
		}
	}

	/// <summary>
	/// Height, expressed in pixels, of the rectangle that
	/// most frequently confines upper (i.e. capital) letters
	/// in the text line segment
	/// </summary>
	[Category("General")]
	public int CapitalHeight
	{
		get
		{
			return m_CapitalHeight;
		}
	}

	/// <summary>
	/// Height of the principal body of characters, expressed in pixels
	/// </summary>
	[Category("General")]
	public int FontSize
	{
		get
		{
			return m_FontSize;
		}
	}

	/// <summary>
	/// Average thickness of the ink, expressed in pixels
	/// </summary>
	[Category("General")]
	public int Thickness
	{
		get
		{
			return m_Thickness;
		}
	}

	/// <summary>
	/// Pitch of current text line segment
	/// </summary>
	[Category("General")]
	[Description("Pitch of current text line segment")]
	[TypeConverter(typeof(EnumToStringConverter))]
	public EPitch Pitch
	{
		get
		{
			return m_Pitch;
		}
	}

	/// <summary>
	/// Font of text line segment
	/// </summary>
	[Category("General")]
	[TypeConverter(typeof(EnumToStringConverter))]
	[Description("Font of text line segment")]
	public EFont Font
	{
		get
		{
			return m_Font;
		}
	}

	/// <summary>
	/// FontFamily of text line segment
	/// </summary>
	[Category("General")]
	[TypeConverter(typeof(EnumToStringConverter))]
	[Description("FontFamily of text line segment")]
	public EFontFamily FontFamily
	{
		get
		{
			return m_FontFamily;
		}
	}

	/// <summary>
	/// Source of FontFamily of text line segment
	/// </summary>
	[Category("General")]
	[TypeConverter(typeof(EnumToStringConverter))]
	[Description("Source of FontFamily of text line segment")]
	public EFontFamilySource FontFamilySource
	{
		get
		{
			return m_FontFamilySource;
		}
	}

	/// <summary>
	/// Style of text line segment
	/// </summary>
	[Category("General")]
	[TypeConverter(typeof(EnumToStringConverter))]
	[Description("Style of text line segment")]
	public EStyle Style
	{
		get
		{
			return m_Style;
		}
	}

	#endregion

	#region "helper methods"

	/// <summary>
	/// Reinitializes the object as if it were newly created.
	/// </summary>
	internal override void Clear()
	{
		// Every child is cleared in place, which requires all of them to be non-null. References
		// handed out by the properties stay valid after a reset.
		this.m_Words.Clear();
		this.m_Characters.Clear();
		this.m_Geometry.Clear();
		this.m_CapitalHeightGeometry.Clear();
		this.m_CapitalHeight = 0;
		// The reset uses NoFixedPitch (-1), not 0, because 0 is EPitch.Variable.
		this.m_Pitch = EPitch.NoFixedPitch;
		this.m_Thickness = 0;
		this.m_Font = EFont.None;
		this.m_FontFamily = EFontFamily.None;
		this.m_FontFamilySource = EFontFamilySource.None;
		this.m_FontSize = 0;
		this.m_Style = EStyle.None;

		m_FontProposals.Clear();
	}
	#endregion

	/// <summary>
	/// Pitch of current text line segment
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EPitch
	{
		/// <summary>
		/// Variable follows -1 and so has the value 0. A zeroed field therefore reads as Variable.
		/// </summary>
		NoFixedPitch = -1,
		Variable
	}

	/// <summary>
	/// Font of text line segment
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EFont
	{
		None = 0,
		HandPrint = 1,
		MachinePrint = 2
	}

	/// <summary>
	/// FontFamily of text line segment
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EFontFamily
	{
		/// <summary>
		/// Values 1 to 4 are generic shape classes, and 101 upward are named families. 151 has no
		/// member, so a raw 151 prints as the number.
		/// </summary>
		None = 0,
		Inhomogeneous = 1,
		Monospaced = 2,
		Serif = 3,
		SansSerif = 4,
		Agency = 101,
		Arial = 102,
		BaskervilleOldFace = 103,
		Batang = 104,
		Bell = 105,
		Bodoni = 106,
		BookAntiqua = 107,
		BookmanOldStyle = 108,
		Calibri = 109,
		Cambria = 110,
		Candara = 111,
		Centaur = 112,
		CenturyGothic = 113,
		CenturySchoolbook = 114,
		Chiller = 115,
		ComicSans = 116,
		Consolas = 117,
		Constantia = 118,
		Corbel = 119,
		CourierNew = 120,
		Dotum = 121,
		Elephant = 122,
		Euphemia = 123,
		FangSong = 124,
		FranklinGothicBook = 125,
		FranklinGothicDemi = 126,
		FreestyleScript = 127,
		Garamond = 128,
		Georgia = 129,
		GillSans = 130,
		Gulim = 131,
		Gungsuh = 132,
		Haettenschweiler = 133,
		Impact = 134,
		LucidaConsole = 135,
		LucidaSansUnicode = 136,
		MalgunGothic = 137,
		Meiryo = 138,
		MicorosoftSansSerif = 139,
		MingLiU = 140,
		MSGothic = 141,
		MSMincho = 142,
		MSReferenceSansSerif = 143,
		OCRAExtended = 144,
		PalatinoLinotype = 145,
		Rockwell = 146,
		SegoeUI = 147,
		SimHei = 148,
		SimSun = 149,
		Sylfaen = 150,
		Tahoma = 152,
		TimesNewRoman = 153,
		Trebuchet = 154,
		Verdana = 155,
		ArialUnicode = 156,
		Angsana = 157,
		Browallia = 158,
		Cordia = 159,
		Dillenia = 160,
		Eucrosia = 161,
		Freesia = 162,
		Jasmine = 163,
		Leelawadee = 164,
		Lily = 165,
		THKrub = 166,
		THSarabun = 167,
		LeelawadeeUI = 168,
		MicrosoftJhengHei = 169,
		MicrosoftYaHei = 170,
		YuGothic = 171
	}

	/// <summary>
	/// Source of FontFamily of text line segment
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EFontFamilySource
	{
		None = 0,
		EText = 1,
		OCR = 2,
		Replacement = 3
	}

	/// <summary>
	/// Style of text line segment
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
	public enum EStyle
	{
		None = 0,
		Spaced = 1,
		/// <summary>
		/// Cursive and Italic share the value 2. ToString of 2 may return either name, so compare
		/// values rather than names.
		/// </summary>
		[Obsolete("This style is obsolete; use Italic")]
		Cursive = 2,
		Italic = 2,
		Bold = 4,
		Inhomogeneous = 8,
	}
} // class TextLineSegmentParser

/// <summary>
/// A sequence of <see cref="TextLineSegmentParser" />s.
/// </summary>
internal partial class TextLineSegments : ResultParser, ICloneable, System.Collections.ICollection
{
	/// <summary>
	/// Number of parsed segments. Count returns it and Clear resets it to 0.
	/// </summary>
	internal int m_Count;

	/// <summary>
	/// Creates a new TextLineSegments from an existing one (clone).
	/// </summary>
	///
	/// <returns>An new TextLineSegments object that is a copy of the current
	/// (instance) object.</returns>
	///
	/// <seealso cref="System.ICloneable">ICloneable Interface</seealso>
	public virtual object Clone()
	{
		// The copy is built from this instance with the current item count.
		TextLineSegments Clone = new TextLineSegments(this, m_Count);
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
	/// Returns an enumerator that can iterate through the TextLineSegments.
	/// </summary>
	///
	/// <returns>An IEnumerator for the entire TextLineSegments.</returns>
	///
	/// <seealso cref="IEnumerable.GetEnumerator">IEnumerable.GetEnumerator Method
	/// </seealso>
	public virtual System.Collections.IEnumerator GetEnumerator()
	{
		// Each call returns a new enumerator over this collection. CopyTo resets it before
		// reading.
		System.Collections.IEnumerator enumerator = new TextLineSegmentEnumerator(this);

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
	/// Returns the collection itself. IsSynchronized is false, so callers sharing it between
	/// threads must lock on this object themselves.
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
	/// Copies the TextLineSegments elements to the specified
	/// TextLineSegments Array, starting at a particular array index.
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
	public void CopyTo(TextLineSegmentParser[] array1, int index)
	{
		((System.Collections.ICollection) this).CopyTo(array1, index);
	}

	/// <summary>
	/// Fills array1 from index onward with clones of the segments in enumeration order. array1 is
	/// addressed along its first dimension only.
	/// </summary>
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
						// items that fit. Example: 2 segments, index 5 and an array of length 6
						// fill position 5, then the second segment throws.
						if (position >= array1.GetLength(0))
						{
							throw new ArgumentNullException(this.ToString());
						}
						// Current is the parser held in the enumerator's field, which is disposed
						// with the enumerator. The clone keeps each array entry independent of it.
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
} // class TextLineSegments

/// <summary>
/// The enumerator for <see cref="TextLineSegmentParser" />.
/// </summary>
internal partial class TextLineSegmentEnumerator : ResultEnumerator
{
	private TextLineSegments		m_TextLineSegments;
	private TextLineSegmentParser	m_TextLineSegmentParser;
	private int						m_Count;

	/// <summary>
	/// Parses a result item, passing on the encoding of the parent
	/// collection.
	/// </summary>
	/// <param name="LineSegment">Result item to be filled.</param>
	/// <param name="p">Unsafe pointer to the shared memory containing the
	/// result item.</param>
	/// <param name="ByteCount">Size of the result item in bytes.</param>
	public unsafe bool Parse(TextLineSegmentParser LineSegment, long* p, int ByteCount)
	{
		// The segment, its Words and its Characters must all take the parent's encoding before
		// LineSegment.Parse reads the block. FontProposals is not given an encoding here.
		int encoding = m_TextLineSegments.Encoding;
		LineSegment.Encoding = encoding;
		((ResultParser) LineSegment.Words).Encoding = encoding;
		((ResultParser) LineSegment.Characters).Encoding = encoding;
		return LineSegment.Parse(p, ByteCount);
	}

	public override object Current
	{
		get
		{
			return (TextLineSegmentParser) m_TextLineSegmentParser;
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
		// segment belongs to the enumerator and is disposed.
		m_TextLineSegments = null;

		{
			TextLineSegmentParser TextLineSegment = m_TextLineSegmentParser;
			if (TextLineSegment != null)
			{
				((System.IDisposable) TextLineSegment).Dispose();
			}
		}
		m_TextLineSegmentParser = null;
	}
} // class TextLineSegmentEnumerator
} // RecoStar.Result.Parser
