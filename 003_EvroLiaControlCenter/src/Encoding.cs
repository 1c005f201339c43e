using System.Text;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Possible encodings for output text files
    /// </summary>
    /// Encodings are defined as page codes used in MS Windows
    /// in order to cover a wide range of scripts. To be extended.
    /// Currently supported encodings are
    /// <list type="bullet">
    /// <item>
    /// <term>Unicode</term>
    /// <description>All unicode values up to U+FFFF (BasicMultilingualPlane).
    /// With Unicode, lots of special marks are not encoded. These
    /// are typical for algorithmic distingushing of diacritics on syllable level. 
    /// Hebrew pre-vowel signs are a typical example (in the
    /// Unicode Hebrew block, most code points are negative, i.e. not encoded).</description>
    /// </item>
    /// <item>
    /// <term>WinWesternEurope</term>
    /// <description>English (implicit), Basque, Catalan, Danish, Dutch,
    /// English (extended), Faeroese, Finnish, French, German,
    /// Italian, Norwegian, Portuguese, Spanish, Swedish.
    /// (Page code 1252)</description>
    /// </item>
    /// <item>
    /// <term>WinCentralEurope</term>
    /// <description> Albanian, Croatian, Czech, Hungarian, Polish,
    /// Romanian, Slovak, Slovenian, Serbian (Latin), Albanian, Hungarian.
    /// (Page code 1250)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinCyrillic</term>
    /// <description>Bulgarian, Byelorussian, Serbian (Cyrillic),
    /// Mongolian, Ukrainian
    /// (Page code 1251)</description>
    /// </item>
    /// <item>
    /// <term>WinChineseSimplified</term>
    /// <description>Chinese (Simplified)
    /// (Page code 936)</description>
    /// </item>
    /// <item>
    /// <term>WinChineseTraditional</term>
    /// <description> Chinese (Traditional)
    /// (Page code 950)</description>
    /// </item>
    /// <item>
    /// <term>WinChineseTraditionalHK</term>
    /// <description> Chinese (Traditional, Hong Kong SAR)
    /// (Page code 951)</description>
    /// </item>
    /// <item>
    /// <term>WinJapanese</term>
    /// <description>Japanese (Kanji, Katakana, Hiragana)
    /// (Page code 932)</description>
    /// </item>
    /// <item>
    /// <term>WinKorean</term>
    /// <description>Korean Hangul and Hanja  (incl. Johab)
    /// (Page code 949)</description>
    /// </item>
    /// <item>
    /// <term>WinThai</term>
    /// <description>Thai
    /// (Page code 874)</description>
    /// </item>
    /// <item>
    /// <term>WinArabic</term>
    /// <description>Arabic 
    /// (Page code 1256)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinHebrew</term>
    /// <description>Hebrew (Does not comprise Yiddish)
    /// (Page code 1255)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinGreek</term>
    /// <description>Greek
    /// (Page code 1253)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinTurkish</term>
    /// <description> Turkish
    /// (Page code 1254)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinBaltic</term>
    /// <description>Estonian/Finnish/Swedish,
    /// German, English, French,Latvian (standard Latvian character set), Lithuanian (standard Lithuanian character set).
    /// (Page code 1257)
    /// </description>
    /// </item>
    /// <item>
    /// <term>WinVietnamese</term>
    /// <description>Vietnamese
    /// (Page code 1258)
    /// </description>
    /// </item>
    /// </list>
    public enum Encoding
    {
        /// <summary>
        /// The numeric values are Windows code page numbers, so a value can be cast straight to a
        /// code page id. Unknown (0) is not a code page.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 1200 is the Windows code page for UTF-16 little endian.
        /// </summary>
        Unicode = 1200,
        WinThai = 874,
        WinCentralEurope = 1250,
        WinCyrillic = 1251,
        WinWesternEurope = 1252,
        WinGreek = 1253,
        WinTurkish = 1254,
        WinHebrew = 1255,
        WinArabic = 1256,
        WinBaltic = 1257,
        WinVietnamese = 1258, 
        WinJapanese = 932,
        WinChineseSimplified = 936,
        WinKorean = 949,
        WinChineseTraditional = 950,
        WinChineseTraditionalHK = 951,
    }
}
