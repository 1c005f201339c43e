/*
 * Implements two parts of the result parser: an enumerator that feeds raw buffers to a character
 * parser, and a word parser that holds one recognized word's attributes. Before each buffer is
 * parsed, the enumerator gives the parser the encoding of its character collection, and `Current`
 * returns that parser. The word parser keeps font, style, type, geometry, dictionary and direction
 * values behind read-only properties. `Clear` resets those values, and disposal releases the
 * character collection. In both types a disposing call runs a private `Dispose` first, and the
 * base `Dispose` runs in a `finally` block, so base cleanup is reached even if local cleanup
 * throws.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using RecoStar.Result.Parser;

namespace RecoStar.Result.Parser
{
	internal partial class CharacterEnumerator : ResultEnumerator
    {
        /// <summary>
        /// Supplies the encoding used in `Parse`. Disposal only drops this reference; it does not
        /// dispose the collection.
        /// </summary>
        private Characters m_Characters;

        /// <summary>
        /// Parser returned by `Current`. `MyDispose` disposes it and then nulls the field.
        /// </summary>
        private CharacterParser m_CharacterParser;

        private int m_Count;

        /// <summary>
        /// Copies the collection's encoding onto the given parser on every call, so a parser used
        /// with several collections decodes with the encoding of whichever collection called last.
        /// `ByteCount` is passed through unchanged, and the parser's result is marshaled back as a
        /// one-byte bool. Calling after disposal throws, because `m_Characters` is then null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Parse(CharacterParser Char, long* p, int ByteCount)
        {
            int encoding = m_Characters.Encoding;
            Char.Encoding = encoding;
            return Char.Parse(p, ByteCount);
        }

        /// <summary>
        /// Returns the stored parser object itself, typed as object; after disposal this is null.
        /// </summary>
        public override object Current => m_CharacterParser;

        /// <summary>
        /// With true, the private `Dispose` releases members and suppresses finalization. With
        /// false, `MyDispose(false)` runs and changes nothing. Either way the base `Dispose` runs
        /// in `finally`.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    Dispose();
                }
                finally
                {
                    base.Dispose(disposing: true);
                }
            }
            else
            {
                try
                {
                    MyDispose(isDisposing: false);
                }
                finally
                {
                    base.Dispose(disposing: false);
                }
            }
        }

        private void Dispose()
        {
            MyDispose(isDisposing: true);
            // Called after explicit cleanup, so the runtime does not finalize this object later.
            GC.SuppressFinalize(this);
        }

        private void __Destructor()
        {
            MyDispose(isDisposing: false);
        }

        /// <summary>
        /// Only the disposing branch touches members; the finalizer path leaves other managed
        /// objects alone. The null checks make repeated calls harmless, because a second call finds
        /// both fields already null.
        /// </summary>
        private void MyDispose([MarshalAs(UnmanagedType.U1)] bool isDisposing)
        {
            if (isDisposing)
            {
                if (m_Characters != null)
                {
                    m_Characters = null;
                }
                if (m_CharacterParser != null)
                {
                    // The parser is disposed before the field is cleared, so `Current` returns
                    // null from then on.
                    m_CharacterParser.Dispose();
                    m_CharacterParser = null;
                }
            }
        }
    }
}

namespace RecoStar.Result.Parser
{
	public partial class WordParser : ResultParser, ICloneable
    {
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EDictionaryInfo
        {
            None,
            Confirmed,
            Corrected,
            TooManySimilarCandidates
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EFont
        {
            None,
            HandPrint,
            MachinePrint
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EFontFamily
        {
            None,
            Inhomogeneous,
            Monospaced,
            Serif,
            SansSerif,
            Agency = 101,
            Arial,
            BaskervilleOldFace,
            Batang,
            Bell,
            Bodoni,
            BookAntiqua,
            BookmanOldStyle,
            Calibri,
            Cambria,
            Candara,
            Centaur,
            CenturyGothic,
            CenturySchoolbook,
            Chiller,
            ComicSans,
            Consolas,
            Constantia,
            Corbel,
            CourierNew,
            Dotum,
            Elephant,
            Euphemia,
            FangSong,
            FranklinGothicBook,
            FranklinGothicDemi,
            FreestyleScript,
            Garamond,
            Georgia,
            GillSans,
            Gulim,
            Gungsuh,
            Haettenschweiler,
            Impact,
            LucidaConsole,
            LucidaSansUnicode,
            MalgunGothic,
            Meiryo,
            MicorosoftSansSerif,
            MingLiU,
            MSGothic,
            MSMincho,
            MSReferenceSansSerif,
            OCRAExtended,
            PalatinoLinotype,
            Rockwell,
            SegoeUI,
            SimHei,
            SimSun,
            Sylfaen,
            Tahoma = 152,
            TimesNewRoman,
            Trebuchet,
            Verdana,
            ArialUnicode,
            Angsana,
            Browallia,
            Cordia,
            Dillenia,
            Eucrosia,
            Freesia,
            Jasmine,
            Leelawadee,
            Lily,
            THKrub,
            THSarabun,
            LeelawadeeUI,
            MicrosoftJhengHei,
            MicrosoftYaHei,
            YuGothic
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EFontFamilySource
        {
            None,
            EText,
            OCR,
            Replacement
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EPitch
        {
            None = -1,
            Variable
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EStyle
        {
            None = 0,
            Spaced = 1,
            Italic = 2,
            Bold = 4
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum ETextDirection
        {
            LTR,
            RTL
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Values are not combinable")]
        public enum EWordType
        {
            None = -1,
            Alpha = 1,
            AlphaUpperCase = 2,
            AlphaLowCase = 3,
            AlphaCapitalized = 4,
            BlankSeparator = 9,
            Separator = 10,
            Numeric = 11,
            Mixed = 12,
            MainSymbols = 20,
            FillSymbols = 21,
            MajorAmount = 22,
            MinorAmount = 23,
            USCheckAuxiliaryOnUs = 30,
            USCheckEPC = 31,
            USCheckRoutingNumber = 32,
            USCheckOnUs = 33,
            USCheckAmount = 34
        }

        private int m_FontSize;

        private EDictionaryInfo m_DictionaryInfo;

        private EWordType m_Type;

        private EStyle m_Style;

        private EFont m_Font;

        private EFontFamily m_FontFamily;

        private EFontFamilySource m_FontFamilySource;

        private EPitch m_Pitch;

        private Geometry m_Geometry;

        private Characters m_Characters;

        private ETextDirection m_TextDirection;

        /// <summary>
        /// `Clear` sets this to an empty string, not null.
        /// </summary>
        private string m_BestWordString;

        [Category("General")]
        public int FontSize => m_FontSize;

        [Category("General")]
        [Description("Information about lexical context")]
        [TypeConverter(typeof(EnumToStringConverter))]
        public EDictionaryInfo DictionaryInfo => m_DictionaryInfo;

        [Category("General")]
        [TypeConverter(typeof(EnumToStringConverter))]
        [Description("Type of word")]
        public EWordType Type => m_Type;

        [TypeConverter(typeof(EnumToStringConverter))]
        [Description("Style of word")]
        [Category("General")]
        public EStyle Style => m_Style;

        [TypeConverter(typeof(EnumToStringConverter))]
        [Category("General")]
        [Description("Font of word")]
        public EFont Font => m_Font;

        [Category("General")]
        [Description("FontFamily of word")]
        [TypeConverter(typeof(EnumToStringConverter))]
        public EFontFamily FontFamily => m_FontFamily;

        [TypeConverter(typeof(EnumToStringConverter))]
        [Category("General")]
        [Description("Source of FontFamily of word")]
        public EFontFamilySource FontFamilySource => m_FontFamilySource;

        [TypeConverter(typeof(EnumToStringConverter))]
        [Category("General")]
        [Description("Pitch of word")]
        public EPitch Pitch => m_Pitch;

        [Category("General")]
        public Geometry Geometry => m_Geometry;

        /// <summary>
        /// Returns the collection as a non-generic `ICollection` and hides it from property
        /// browsers; it is null after `Dispose`.
        /// </summary>
        [Browsable(false)]
        public ICollection Characters => m_Characters;

        [Category("General")]
        [Description("Text direction of word")]
        [TypeConverter(typeof(EnumToStringConverter))]
        public ETextDirection TextDirection => m_TextDirection;

        [Category("General")]
        public string BestWordString => m_BestWordString;

        /// <summary>
        /// Resets each enum to its `None` value, the size to 0 and the best string to empty. The
        /// character and geometry collections are cleared in place, not replaced. Both must be
        /// non-null, so calling this after `Dispose` throws, because `m_Characters` is null by
        /// then.
        /// </summary>
        internal override void Clear()
        {
            m_Characters.Clear();
            m_Geometry.Clear();
            m_Font = EFont.None;
            m_FontFamily = EFontFamily.None;
            m_FontFamilySource = EFontFamilySource.None;
            m_FontSize = 0;
            m_Pitch = EPitch.None;
            m_Type = EWordType.None;
            m_Style = EStyle.None;
            m_BestWordString = string.Empty;
            m_DictionaryInfo = EDictionaryInfo.None;
        }

        /// <summary>
        /// With true, the characters are released and then `base.Dispose(true)` runs; the `return`
        /// inside `try` still runs that `finally` and skips the second block. With false there is
        /// nothing local to release, so only `base.Dispose(false)` runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                try
                {
                    Dispose();
                    return;
                }
                finally
                {
                    base.Dispose(disposing: true);
                }
            }
            try
            {
            }
            finally
            {
                base.Dispose(disposing: false);
            }
        }

        /// <summary>
        /// Reads the field into a local, disposes the collection if it is present, then nulls the
        /// field. A second call therefore finds null and does nothing.
        /// </summary>
        private void Dispose()
        {
            Characters characters = m_Characters;
            if (characters != null)
            {
                characters.Dispose();
            }
            m_Characters = null;
        }

        /// <summary>
        /// Empty: the word parser does no cleanup of its own at finalization.
        /// </summary>
        private void __Destructor()
        {
        }
    }
}
