/*
 * Reads recognition results from native memory into parser objects and exposes them as read-only
 * properties that a property grid can show: text lines, blocks of lines and bar codes, and search
 * objects with their candidates. Every parser reads its own fields through a Parse call that takes
 * a raw Int64 pointer and a byte count. The collection classes keep only a count and, when
 * enumerated, hand out an enumerator that owns and yields a single parser, so CopyTo clones each
 * yielded item before storing it. TextLineEnumerator copies the collection's Encoding onto each
 * line and its four child collections before parsing. Clear returns a parser to its empty state,
 * and Dispose releases the child collections a parser owns before calling the base class.
 */
namespace RecoStar.Result.Parser
{
  using System;
  using System.IO.Compression;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Reflection;
  using System.Runtime.ExceptionServices;
  using System.Runtime.InteropServices;
  using System.Security;
  using System.Diagnostics.CodeAnalysis;

  // TextLine

  [TypeConverter(typeof(ExpandableResultParserConverter))]
  public partial class TextLineParser : ResultParser, ICloneable // composite of segments
  {
    /// <summary>
    /// The four child collections are exposed only as ICollection; Browsable(false) hides the
    /// segments, words and characters in a property grid, while Strings stays visible and is
    /// rendered through CollectionToStringConverter.
    /// </summary>
    [Browsable(false)]
    public ICollection TextLineSegments {[System.Diagnostics.DebuggerNonUserCode] get { return m_TextLineSegments; } }
    [Browsable(false)]
    public ICollection Words {[System.Diagnostics.DebuggerNonUserCode] get { return m_Words; } }
    [TypeConverter(typeof(CollectionToStringConverter))]
    [Browsable(true)]
    public ICollection Strings {[System.Diagnostics.DebuggerNonUserCode] get { return m_Strings; } }
    /// <summary>
    /// XmlIgnore makes XML serialization skip the character collection as well.
    /// </summary>
    [Browsable(false)]
    [System.Xml.Serialization.XmlIgnore]
    public ICollection Characters {[System.Diagnostics.DebuggerNonUserCode] get { return m_Characters; } }
    [Category("General")]
    public Int32 Number {[System.Diagnostics.DebuggerNonUserCode] get { return m_Number; } }
    [Category("General")]
    public Int32 FontSize {[System.Diagnostics.DebuggerNonUserCode] get { return m_FontSize; } }

    /// <summary>
    /// NoFixedPitch is -1 rather than 0, and it is the value Clear restores.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EPitch
    {
      NoFixedPitch = -1,
      Variable = 0
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Pitch of current text line")]
    [Category("General")]
    public EPitch Pitch {[System.Diagnostics.DebuggerNonUserCode] get { return m_Pitch; } }

    /// <summary>
    /// Clear resets Font to Inhomogeneous, which is also the zero value of this enum.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EFont
    {
        Inhomogeneous = 0,
        HandPrint = 1, 
        MachinePrint = 2
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Font of text line")]
    [Category("General")]
    public EFont Font {[System.Diagnostics.DebuggerNonUserCode] get { return m_Font; } }

    /// <summary>
    /// Values are grouped by range: 0 and 1 are the None and Inhomogeneous states, 2 to 4 are
    /// generic families, and named families start at 101; Clear restores None.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EFontFamily
    {
        None = 0,
        Inhomogeneous = 1,

        // Font families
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
        YuGothic = 171,
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("FontFamily of text line")]
    [Category("General")]
    public EFontFamily FontFamily {[System.Diagnostics.DebuggerNonUserCode] get { return m_FontFamily; } }

    /// <summary>
    /// Records which source supplied FontFamily; Clear restores None.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EFontFamilySource
    {
      None = 0,
      EText = 1,
      OCR = 2,
      Replacement = 3
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Source of FontFamily of text line")]
    [Category("General")]
    public EFontFamilySource FontFamilySource {[System.Diagnostics.DebuggerNonUserCode] get { return m_FontFamilySource; } }

    /// <summary>
    /// The values are powers of two (1, 2, 4, 8), but the CA1027 suppression states that they are
    /// not combined, so Style holds a single member.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EStyle
    {
        None = 0,
        Spaced = 1,
        Italic = 2,
        Bold = 4,
        Inhomogeneous = 8
    }

    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Style of text line")]
    [Category("General")]
    public EStyle Style {[System.Diagnostics.DebuggerNonUserCode] get { return m_Style; } }

    /// <summary>
    /// Clear restores None.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EReader
    {
      None = 0,
      RecoStar = 1,
      LANNERELReader = 2,
      Voter = 3
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Reader")]
    [Category("General")]
    public EReader Reader {[System.Diagnostics.DebuggerNonUserCode] get { return m_Reader; } }

    /// <summary>
    /// Each member is a single status code for the line, not a flag; None is the zero value and the
    /// one Clear restores.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum ELineInfo
    {
      None = 0,
      Reject = 1,
      ExtractError = 2,
      ClassifierNotLoaded = 3,
      Resource = 4,
      FrameDirt = 5,
      FrameOutOfImage = 6,
      BufferReject = 7,
      NoLine = 8,
      Empty = 10,
      Dirt = 11,
      FrameBlank = 12,
      FrameTouch = 13,
      OutOfFrame = 14
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Information about the line")]
    [Category("General")]
    public ELineInfo Info {[System.Diagnostics.DebuggerNonUserCode] get { return m_Info; } }

    /// <summary>
    /// NoRegularExpression, the zero value that Clear restores, is separate from NoMatch.
    /// </summary>
    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum ERegularExpressionInfo
    {
      NoRegularExpression = 0,
      Match = 1,
      NoMatch = 2
    }
    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Information about a regular expression match of the text line")]
    [Category("General")]
    public ERegularExpressionInfo RegularExpressionInfo {[System.Diagnostics.DebuggerNonUserCode] get { return m_RegularExpressionInfo; } }

    [Category("General")]
    public Geometry Geometry {[System.Diagnostics.DebuggerNonUserCode] get { return m_Geometry; } }

    /// <summary>
    /// Takes the first entry the Strings enumerator yields after Reset; for example, with two
    /// StringParser entries, the first one's m_UnicodeString is returned. An empty collection
    /// returns String.Empty.
    /// </summary>
    [Category("General")]
    public string BestString { get
      {
        if (m_Strings.Count == 0)
          return String.Empty;

        // The direct cast throws InvalidCastException if Strings hands back another enumerator
        // type; the null check only covers a null result.
        ResultEnumerator resultEnumerator = (ResultEnumerator) m_Strings.GetEnumerator();
        if (resultEnumerator == null)
          return String.Empty;

        try
        {
          // Reset before the first MoveNext makes the read start at the first entry.
          resultEnumerator.Reset();
          if (resultEnumerator.MoveNext() == false)
            return String.Empty;

          return ((StringParser) resultEnumerator.Current).m_UnicodeString;
        }
        finally
        {
          // The finally block disposes the enumerator on every return path, including the early
          // String.Empty return.
          resultEnumerator.Dispose();
        }
      } }

    /// <summary>
    /// Uses the same first-entry lookup as BestString, but returns that entry's Confidence; 0 when
    /// there is no entry.
    /// </summary>
    [Category("General")]
    public int BestStringConfidence
    {
      get
      {
        if (m_Strings.Count == 0)
          return 0;

        ResultEnumerator resultEnumerator = (ResultEnumerator) m_Strings.GetEnumerator();
        if (resultEnumerator == null)
          return 0;

        try
        {
          resultEnumerator.Reset();
          if (resultEnumerator.MoveNext() == false)
            return 0;

          return ((StringParser) resultEnumerator.Current).Confidence;
        }
        finally
        {
          resultEnumerator.Dispose();
        }
      }
    }

    /// <summary>
    /// Uses the same first-entry lookup as BestString; EStringInfo.None when there is no entry.
    /// </summary>
    [Category("General")]
    public StringParser.EStringInfo BestStringInfo
    {
      get
      {
        if (m_Strings.Count == 0)
          return StringParser.EStringInfo.None;

        ResultEnumerator resultEnumerator = (ResultEnumerator) m_Strings.GetEnumerator();
        if (resultEnumerator == null)
          return StringParser.EStringInfo.None;

        try
        {
          resultEnumerator.Reset();
          if (resultEnumerator.MoveNext() == false)
            return StringParser.EStringInfo.None;

          return ((StringParser) resultEnumerator.Current).Info;
        }
        finally
        {
          resultEnumerator.Dispose();
        }
      }
    }

    [Category("General")]
    public Int32 Orientation {[System.Diagnostics.DebuggerNonUserCode] get { return m_Orientation; } }

    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum ETextDirection
    {
      LTR = 0,
      RTL = 1
    }

    [Category("General")]
    public ETextDirection TextDirection {[System.Diagnostics.DebuggerNonUserCode] get { return m_TextDirection; } }

    /// <summary>
    /// Empties the four child collections and resets the scalar fields to their defaults; Geometry,
    /// Orientation and TextDirection keep their values.
    /// </summary>
    internal override void Clear()
    {
      m_TextLineSegments.Clear();
      m_Words.Clear();
      m_Strings.Clear();
      m_Characters.Clear();

      // -1, not 0, is the cleared line number.
      m_Number = -1;

      m_Pitch = EPitch.NoFixedPitch;
      m_Font = EFont.Inhomogeneous;
      m_FontFamily = EFontFamily.None;
      m_FontFamilySource = EFontFamilySource.None;
      m_FontSize = 0;
      m_Reader = EReader.None;
      m_Info = ELineInfo.None;
      m_Style = EStyle.None;
      m_RegularExpressionInfo = ERegularExpressionInfo.NoRegularExpression;
    }

    #region Implementation

    /// <summary>
    /// Standard dispose pattern: the owned child collections are released only when disposing is
    /// true.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      // On the finalizer path (disposing false) only the base class is called, because other
      // managed objects may already have been finalized.
      if (!disposing)
      {
        // Running the base call inside a finally block keeps a thread abort from interrupting it.
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        // Each child collection is null-checked, so disposing a partly built line does not throw.
        if (m_TextLineSegments != null) m_TextLineSegments.Dispose();
        if (m_Words != null) m_Words.Dispose();
        if (m_Strings != null) m_Strings.Dispose();
        if (m_Characters != null) m_Characters.Dispose();

        // Once the children are released there is nothing left for a finalizer to do.
        GC.SuppressFinalize(this);
      }
      finally
      {
        // The base Dispose runs even if one of the child Dispose calls throws.
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    /// <summary>
    /// The child collections are owned by this line: Clear empties them and Dispose disposes them.
    /// </summary>
    private TextLineSegments m_TextLineSegments;

    private Words m_Words;

    private Strings m_Strings;

    private Characters m_Characters;

    private Int32 m_Number;

    private Int32 m_FontSize;

    private EPitch m_Pitch;

    private EFont m_Font;

    private EFontFamily m_FontFamily;

    private EFontFamilySource m_FontFamilySource;

    private EStyle m_Style;

    private EReader m_Reader;

    private ELineInfo m_Info;

    private ERegularExpressionInfo m_RegularExpressionInfo;

    /// <summary>
    /// Neither Clear nor Dispose of this class touches Geometry.
    /// </summary>
    private Geometry m_Geometry;

    private Int32 m_Orientation;

    private ETextDirection m_TextDirection;
    #endregion // Private Members
  }

  // TextLines

  internal partial class TextLines : ResultParser, ICloneable, ICollection
  {
    /// <summary>
    /// The value Count reports; Clear sets it to 0 and Clone passes it to the new instance.
    /// </summary>
    internal int m_Count;

    #region ICloneable

    /// <summary>
    /// The new collection is built from this one and its current count.
    /// </summary>
    public virtual object Clone()
    {
      return new TextLines(this, m_Count);
    }

    #endregion // ICloneable

    /// <summary>
    /// Resets the count to 0, the offset to -1 and the byte count to 0.
    /// </summary>
    internal override void Clear()
    {
      m_Count = 0;

      m_Offset = -1;
      m_ByteCount = 0;
    }

    /// <summary>
    /// Each call creates a new enumerator, which the caller must dispose; CopyTo does so.
    /// </summary>
    public virtual IEnumerator GetEnumerator()
    {
      return new TextLineEnumerator(this);
    }
    #region ICollection

    public virtual int Count {[System.Diagnostics.DebuggerNonUserCode] get { return m_Count; } }

    /// <summary>
    /// Typed overload that routes through the ICollection implementation so one method does the
    /// copying.
    /// </summary>
    public void CopyTo(TextLineParser[] array1, int index)
    {
      ICollection iCollection = this;
      iCollection.CopyTo(array1, index);
    }
    /// <summary>
    /// Stores clones of the lines starting at index. Example: a 5-slot array, index 2 and 3 lines
    /// fill slots 2, 3 and 4, and then MoveNext returns false and the method returns. With 4 lines,
    /// the loop ends after slot 4 while a line remains, and the method throws.
    /// </summary>
    public virtual void CopyTo(Array array1, int index)
    {
      if (array1 == null)
          throw new ArgumentNullException("array1");

      // The cast relies on GetEnumerator returning a TextLineEnumerator, which derives from
      // ResultEnumerator.
      ResultEnumerator resultEnumerator = (ResultEnumerator) GetEnumerator();

      resultEnumerator.Reset();
      // An empty collection skips the loop and writes nothing, whatever the index is.
      if (resultEnumerator.MoveNext() != false)
      {
        for (int count = index; count < array1.GetLength(0); ++count)
        {
          // Current is the parser field owned by the enumerator, which its Dispose disposes, so
          // each item is cloned before it goes into the array.
          ICloneable iCloneable = (ICloneable) resultEnumerator.Current;
          array1.SetValue(iCloneable.Clone(), count);

          if (resultEnumerator.MoveNext() == false)
          {
            resultEnumerator.Dispose();
            return;
          }
        }
        // Reached only when the array runs out of slots before the lines run out; the exception
        // message is this collection's ToString().
        throw new ArgumentNullException(ToString());
      }

      // Reached only when the collection is empty; the enumerator is still disposed.
      if (resultEnumerator != null)
      {
        resultEnumerator.Dispose();
      }
    }

    /// <summary>
    /// Returns the collection itself and reports no synchronization, so callers that share it
    /// across threads must lock SyncRoot themselves.
    /// </summary>
    public virtual object SyncRoot {[System.Diagnostics.DebuggerNonUserCode] get { return this; } }

    public virtual bool IsSynchronized {[System.Diagnostics.DebuggerNonUserCode][return: MarshalAs(UnmanagedType.U1)] get { return false; } }
    #endregion // ICollection
  }

  // TextLineEnumerator

  internal partial class TextLineEnumerator : ResultEnumerator
  {
    /// <summary>
    /// Before parsing, copies the owning collection's Encoding onto the line and its four child
    /// collections, so nested text is read with the same encoding as the line.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Parse(TextLineParser Line, Int64* p, Int32 ByteCount)
    {
      int Encoding = m_TextLines.Encoding;

      Line.Encoding = Encoding;
      ((ResultParser) Line.TextLineSegments).Encoding = Encoding;
      ((ResultParser) Line.Words).Encoding = Encoding;
      ((ResultParser) Line.Characters).Encoding = Encoding;
      ((ResultParser) Line.Strings).Encoding = Encoding;

      // The line parses itself from the pointer, reading at most ByteCount bytes, and the result
      // is marshaled as a one-byte boolean.
      return Line.Parse(p, ByteCount);
    }

    /// <summary>
    /// Returns the enumerator's single parser field instead of a new object for each item.
    /// </summary>
    public override object Current {[System.Diagnostics.DebuggerNonUserCode] get { return m_TextLineParser; } }

    #region Implementation

    /// <summary>
    /// Releases the enumerator's own parser and drops its reference to the collection without
    /// disposing the collection, which the enumerator does not own.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      if (!disposing)
      {
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        m_TextLines = null;
        // The null assignment sits outside the if, so the field is cleared even when it was
        // already null.
        if (m_TextLineParser != null) m_TextLineParser.Dispose(); m_TextLineParser = null;
      }
      finally
      {
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    private TextLines m_TextLines = null;

    private TextLineParser m_TextLineParser = null;

    private Int32 m_Count;
    #endregion // Private Members
  }

  // BlockParser

  public partial class BlockParser : ResultParser, ICloneable
  {
    /// <summary>
    /// TextLines and BarCodes are hidden from the property grid and are owned by the block: Clear
    /// empties them and Dispose disposes them.
    /// </summary>
    [Browsable(false)]
    public ICollection TextLines {[System.Diagnostics.DebuggerNonUserCode] get { return m_TextLines; } }
    [Browsable(false)]
    public ICollection BarCodes {[System.Diagnostics.DebuggerNonUserCode] get { return m_BarCodes; } }
    [Category("General")]
    public Geometry Geometry {[System.Diagnostics.DebuggerNonUserCode] get { return m_Geometry; } }
    [Category("General")]
    public Int32 Number {[System.Diagnostics.DebuggerNonUserCode] get { return m_Number; } }

    [Obfuscation(Exclude = false)]
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EBlockAlignment
    {
      Unknown = 0,
      Left = 1,
      Right = 2
    }

    [TypeConverter(typeof(EnumToStringConverter))]
    [Description("Alignment of block")]
    [Category("General")]
    public EBlockAlignment Alignment {[System.Diagnostics.DebuggerNonUserCode] get { return m_Alignment; } }


    /// <summary>
    /// Empties both child collections and resets Number to -1 and Alignment to Unknown; Geometry
    /// keeps its value.
    /// </summary>
    internal override void Clear()
    {
      m_TextLines.Clear();
      m_BarCodes.Clear();

      m_Number = -1;

      m_Alignment = EBlockAlignment.Unknown;
    }

    #region Implementation

    /// <summary>
    /// Uses the same dispose pattern as TextLineParser, with the block's own child objects.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      if (!disposing)
      {
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        if (m_TextLines != null) m_TextLines.Dispose();
        if (m_BarCodes != null) m_BarCodes.Dispose();
        // The as-cast yields null when Geometry does not implement IDisposable, so Geometry is
        // disposed only when it does.
        if (m_Geometry as IDisposable != null) (m_Geometry as IDisposable).Dispose();

        GC.SuppressFinalize(this);
      }
      finally
      {
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    private TextLines m_TextLines;

    private BarCodes m_BarCodes;

    private Geometry m_Geometry;

    private Int32 m_Number;

    private EBlockAlignment m_Alignment;
    #endregion // Private Members
  }

  // Blocks

  internal partial class Blocks : ResultParser, ICloneable, ICollection
  {
    /// <summary>
    /// The value Count reports; Clear sets it to 0 and Clone passes it to the new instance.
    /// </summary>
    internal int m_Count;

    #region ICloneable

    public virtual object Clone()
    {
      return new Blocks(this, m_Count);
    }
    #endregion // ICloneable

    /// <summary>
    /// Resets the count to 0, the offset to -1 and the byte count to 0, as TextLines does.
    /// </summary>
    internal override void Clear()
    {
      m_Count = 0;

      m_Offset = -1;
      m_ByteCount = 0;
    }

    /// <summary>
    /// Each call creates a new BlockEnumerator, which the caller must dispose.
    /// </summary>
    public virtual IEnumerator GetEnumerator()
    {
      return new BlockEnumerator(this);
    }
    #region ICollection

    public virtual int Count {[System.Diagnostics.DebuggerNonUserCode] get { return m_Count; } }

    public void CopyTo(BlockParser[] array1, int index)
    {
      ICollection iCollection = this;
      iCollection.CopyTo(array1, index);
    }
    /// <summary>
    /// Works the same way as TextLines.CopyTo: it clones each block into consecutive slots from
    /// index, writes nothing for an empty collection, and throws when the array is too short.
    /// </summary>
    public virtual void CopyTo(Array array1, int index)
    {
      if (array1 == null)
          throw new ArgumentNullException("array1");

      ResultEnumerator resultEnumerator = (ResultEnumerator) GetEnumerator();

      resultEnumerator.Reset();
      if (resultEnumerator.MoveNext() != false)
      {
        for (int count = index; count < array1.GetLength(0); ++count)
        {
          ICloneable iCloneable = (ICloneable) resultEnumerator.Current;
          array1.SetValue(iCloneable.Clone(), count);

          if (resultEnumerator.MoveNext() == false)
          {
            resultEnumerator.Dispose();
            return;
          }
        }
        throw new ArgumentNullException(ToString());
      }

      if (resultEnumerator != null)
      {
        resultEnumerator.Dispose();
      }
    }

    public virtual object SyncRoot {[System.Diagnostics.DebuggerNonUserCode] get { return this; } }

    public virtual bool IsSynchronized {[System.Diagnostics.DebuggerNonUserCode][return: MarshalAs(UnmanagedType.U1)] get { return false; } }
    #endregion // ICollection

  }

  // BlockEnumerator

  internal partial class BlockEnumerator : ResultEnumerator
  {
    #region Parse

    /// <summary>
    /// Unlike TextLineEnumerator.Parse, this passes the pointer and byte count straight to the
    /// block and sets no encoding.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe Boolean Parse(BlockParser Block, Int64* p, int ByteCount)
    {
      return Block.Parse(p, ByteCount);
    }
    #endregion

    /// <summary>
    /// Returns the single parser field that this enumerator owns.
    /// </summary>
    public override object Current {[System.Diagnostics.DebuggerNonUserCode] get { return m_BlockParser; } }

    #region Implementation

    /// <summary>
    /// Drops the reference to the collection and disposes only the owned block parser.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      if (!disposing)
      {
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        m_Blocks = null;
        if (m_BlockParser != null) m_BlockParser.Dispose(); m_BlockParser = null;
      }
      finally
      {
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    private Blocks m_Blocks = null;

    private BlockParser m_BlockParser = null;

    private Int32 m_Count;
    #endregion // Private Members
  }

  // SearchObjectCandidateParser

  [TypeConverter(typeof(ExpandableResultParserConverter))]
  [Browsable(true)]
  public partial class SearchObjectCandidateParser : ResultParser, ICloneable
  {
    /// <summary>
    /// Returns the same value as the String property.
    /// </summary>
    public override string ToString()
    {
      return m_String;
    }

    [Description("Search object candidate string")]
    [Category("SearchObject")]
    public string String {[System.Diagnostics.DebuggerNonUserCode] get { return m_String; } }

    [Description("Geometry of found search object")]
    [Category("SearchObject")]
    public Geometry Geometry {[System.Diagnostics.DebuggerNonUserCode] get { return m_Geometry; } }

    /// <summary>
    /// Clears the geometry in place rather than replacing it, so m_Geometry must not be null when
    /// this is called.
    /// </summary>
    internal override void Clear()
    {
      m_Geometry.Clear();

      m_String = String.Empty;
    }

    private string m_String;

    private Geometry m_Geometry;
  }

  // SearchObjectCandidateEnumerator

  internal partial class SearchObjectCandidateEnumerator : ResultEnumerator
  {
    #region Parse

    /// <summary>
    /// Passes the pointer and byte count straight to the candidate parser.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static unsafe Boolean Parse(SearchObjectCandidateParser searchObjectCandidate, Int64* p, int ByteCount)
    {
      return searchObjectCandidate.Parse(p, ByteCount);
    }
    #endregion

    /// <summary>
    /// Returns the single candidate parser field that this enumerator owns.
    /// </summary>
    public override object Current {[System.Diagnostics.DebuggerNonUserCode] get { return m_SearchObjectCandidateParser; } }

    #region Implementation

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      if (!disposing)
      {
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        // Drops the reference to the collection and disposes only the owned candidate parser.
        m_SearchObjectCandidates = null;
        if (m_SearchObjectCandidateParser != null) m_SearchObjectCandidateParser.Dispose(); m_SearchObjectCandidateParser = null;
      }
      finally
      {
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    private SearchObjectCandidates m_SearchObjectCandidates = null;

    private SearchObjectCandidateParser m_SearchObjectCandidateParser = null;

    private Int32 m_Count;
    #endregion // Private Members
  }

  // class SearchObjectParser

  public partial class SearchObjectParser : ResultParser, ICloneable
  {
    /// <summary>
    /// Reports the internal m_IsSearchObject flag; no code here sets it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal Boolean IsSearchObject()
    {
      return m_IsSearchObject;
    }

    /// <summary>
    /// XmlIgnore keeps the candidates out of XML serialization, and the property grid shows them
    /// through CollectionToStringConverter.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    [TypeConverter(typeof(CollectionToStringConverter))]
    [Browsable(true)]
    public ICollection Candidates {[System.Diagnostics.DebuggerNonUserCode] get { return m_Candidates; } }

    [Description("Number of reference read area")]
    [Category("General")]
    public EReadAreaNumber ReferenceReadArea {[System.Diagnostics.DebuggerNonUserCode] get { return m_ReferenceReadArea; } }

    [Description("Type of search object")]
    [Category("SearchObject")]
    public string Type {[System.Diagnostics.DebuggerNonUserCode] get { return m_Type; } }

    [Description("Search object string")]
    [Category("SearchObject")]
    public string String {[System.Diagnostics.DebuggerNonUserCode] get { return m_String; } }

    [Description("Geometry of found search object")]
    [Category("SearchObject")]
    public Geometry Geometry {[System.Diagnostics.DebuggerNonUserCode] get { return m_Geometry; } }

    [Description("Position of found search object")]
    [Category("SearchObject")]
    public Point Position {[System.Diagnostics.DebuggerNonUserCode] get { return m_Position; } }

    /// <summary>
    /// Resets the type, string, position and reference area, and clears the geometry and candidates
    /// in place; both of those must still be non-null, so calling Clear after Dispose throws.
    /// </summary>
    internal override void Clear()
    {
      m_Type = String.Empty;
      // m_Position is a Point struct field, so assigning X and Y changes the stored value directly
      // rather than a copy.
      m_Position.X = 0;
      m_Position.Y = 0;
      m_Geometry.Clear();
      m_Candidates.Clear();
      m_String = String.Empty;
      m_ReferenceReadArea = EReadAreaNumber.None;
    }

    #region Implementation

    /// <summary>
    /// On the disposing path the geometry reference is dropped without being disposed, and the
    /// owned candidate collection is disposed.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(Boolean disposing)
    {
      if (!disposing)
      {
        try { }
        finally
        {
          base.Dispose(false);
        }
        return;
      }
      try
      {
        m_Geometry = null;
        if (m_Candidates != null) m_Candidates.Dispose(); m_Candidates = null;
      }
      finally
      {
        base.Dispose(true);
      }
    }

    #endregion // Implementation


    #region Private Members

    /// <summary>
    /// Set outside this class and read through IsSearchObject.
    /// </summary>
    internal bool m_IsSearchObject;

    private SearchObjectCandidates m_Candidates;

    private EReadAreaNumber m_ReferenceReadArea;

    private string m_Type;

    private string m_String;

    private Geometry m_Geometry;

    private Point m_Position;
    #endregion // Private Members
  }

  // SearchObjects

  internal partial class SearchObjects : ResultParser, ICloneable, ICollection
  {
    /// <summary>
    /// The value Count reports; Clear sets it to 0 and Clone passes it to the new instance.
    /// </summary>
    internal int m_Count;

    #region ICloneable

    public virtual object Clone()
    {
      return new SearchObjects(this, m_Count);
    }
    #endregion // ICloneable

    /// <summary>
    /// Resets the count to 0, the offset to -1 and the byte count to 0, as the other collections
    /// do.
    /// </summary>
    internal override void Clear()
    {
      m_Count = 0;

      m_Offset = -1;
      m_ByteCount = 0;
    }

    /// <summary>
    /// Each call creates a new SearchObjectEnumerator, which the caller must dispose.
    /// </summary>
    public virtual IEnumerator GetEnumerator()
    {
      return new SearchObjectEnumerator(this);
    }
    #region ICollection

    public virtual int Count {[System.Diagnostics.DebuggerNonUserCode] get { return m_Count; } }

    public void CopyTo(SearchObjectParser[] array1, int index)
    {
      ICollection iCollection = this;
      iCollection.CopyTo(array1, index);
    }
    /// <summary>
    /// Works the same way as TextLines.CopyTo: it clones each search object from index on, writes
    /// nothing when the collection is empty, and throws when the array runs out of slots first.
    /// </summary>
    public virtual void CopyTo(Array array1, int index)
    {
      if (array1 == null)
          throw new ArgumentNullException("array1");

      ResultEnumerator resultEnumerator = (ResultEnumerator) GetEnumerator();

      resultEnumerator.Reset();
      if (resultEnumerator.MoveNext() != false)
      {
        for (int count = index; count < array1.GetLength(0); ++count)
        {
          ICloneable iCloneable = (ICloneable) resultEnumerator.Current;
          array1.SetValue(iCloneable.Clone(), count);

          if (resultEnumerator.MoveNext() == false)
          {
            resultEnumerator.Dispose();
            return;
          }
        }
        throw new ArgumentNullException(ToString());
      }

      if (resultEnumerator != null)
      {
        resultEnumerator.Dispose();
      }
    }

    /// <summary>
    /// Returns the collection itself and reports no synchronization, so callers must do their own
    /// locking.
    /// </summary>
    public virtual object SyncRoot {[System.Diagnostics.DebuggerNonUserCode] get { return this; } }

    public virtual bool IsSynchronized {[System.Diagnostics.DebuggerNonUserCode][return: MarshalAs(UnmanagedType.U1)] get { return false; } }
    #endregion // ICollection
  }
}
