/*
 * Classifies single characters by where their glyphs sit vertically: on the baseline, at capital
 * height, at x-height, as Thai marks above or below a consonant, or as small punctuation and
 * brackets. It also converts a measured glyph height into a capital height and a type size. Init
 * fills static reference lists that the classifiers test by membership. The classifiers also use
 * Char.IsUpper, .NET Unicode categories and UnicodeBlockTools.GetBlock for the Thai range.
 * GetCapitalHeightFromCharHeight chains several classifiers to choose a ratio, and
 * GetTypeSizeFromCapitalHeight scales that result further. The lists start empty and only Init
 * fills them, so Init must run before any list-based classifier can return true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.Geometry;
using EvroLia.DocumentObjects;

namespace EvroLia.CharacterSetTools
{
    public static class FontMetricsHelper
    {
        /// <summary>
        /// Lowercase Latin, Cyrillic and Greek letters that IsBaseLiner accepts; g, p, q, y and the
        /// other descender letters are absent, so they test false.
        /// </summary>
        private static List<Char> _nonUpperCaseBaseLineReference = new List<Char>();
        /// <summary>
        /// Uppercase letters that both IsBaseLiner and IsCapitalHeightSymbol reject even though
        /// Char.IsUpper accepts them; after Init it holds J, Q, Д, Ц, Щ.
        /// </summary>
        private static List<Char> _nonBaseLinerUpperCaseReference = new List<Char>();
        /// <summary>
        /// Thai characters that IsBaseLiner accepts; only consulted for characters that
        /// UnicodeBlockTools places in the Thai block.
        /// </summary>
        private static List<Char> _ThaiBaseLinerReference = new List<Char>();
        /// <summary>
        /// Thai characters that IsCapitalHeightSymbol accepts; every entry is also in the Thai
        /// baseline list, so each is a baseliner too.
        /// </summary>
        private static List<Char> _ThaiCapitalHeightReference = new List<Char>();
        /// <summary>
        /// Thai marks that IsLowerSymbol accepts and IsUpperSymbol rejects.
        /// </summary>
        private static List<Char> _ThaiLowerVowelReference = new List<Char>();
        /// <summary>
        /// Read by IsUpperVowel.
        /// </summary>
        private static List<Char> _ThaiUpperVowelReference = new List<Char>();
        /// <summary>
        /// Read by IsUpperTone.
        /// </summary>
        private static List<Char> _ThaiUpperToneReference = new List<Char>();
        /// <summary>
        /// Read by IsUpperSign.
        /// </summary>
        private static List<Char> _ThaiUpperSignReference = new List<Char>();
        /// <summary>
        /// Letters spanning only baseline to x-height; GetCapitalHeightFromCharHeight multiplies
        /// their measured height by UpperBaseToMiddleBase.
        /// </summary>
        private static List<Char> _baseToXHeightReference = new List<Char>();
        private static List<Char> _descenderToXHeightReference = new List<Char>();
        private static List<Char> _dotHeightReference = new List<Char>();
        /// <summary>
        /// Small punctuation whose measured height GetCapitalHeightFromCharHeight divides by
        /// CommaSizeToCapitalHeight.
        /// </summary>
        private static List<Char> _commaHeightReference = new List<Char>();
        /// <summary>
        /// Brackets and bars whose measured height GetCapitalHeightFromCharHeight divides by
        /// BracketSizeToCapitalHeight.
        /// </summary>
        private static List<Char> _bracketHeightReference = new List<Char>();

        public const Double PointSizeToAverageBlackBox = 1.3;
        public const Double CapitalHeightToAverageBlackBox = 0.78;
        public const Double ThaiCapitalHeightToAverageBlackBox = 0.6;
        /// <summary>
        /// Multiplier from an x-height letter's height to capital height: a height of 10 gives
        /// (Int32)(15 + 0.5) = 15.
        /// </summary>
        public const Double UpperBaseToMiddleBase = 1.5;
        /// <summary>
        /// Multiplier from capital height to type size in GetTypeSizeFromCapitalHeight.
        /// </summary>
        public const Double PointSizeToCapitalHeight = 1.35;
        /// <summary>
        /// Divisor applied to a measured height to yield capital height.
        /// </summary>
        public const Double DotSizeToCapitalHeight = 0.20;
        /// <summary>
        /// Divisor for comma-height marks: a height of 6 gives 6 / 0.30 = 20, and after adding 0.5
        /// and truncating, 20.
        /// </summary>
        public const Double CommaSizeToCapitalHeight = 0.30;
        /// <summary>
        /// Divisor for brackets: a height of 24 gives 24 / 1.20 = 20, so the capital height is 20.
        /// </summary>
        public const Double BracketSizeToCapitalHeight = 1.20;

        /// <summary>
        /// Fills every reference list except the dot list. It must run before the list-based
        /// classifiers; until then each Contains test fails. A second call appends each character
        /// again, but the membership answers stay the same. IsCoreSymbol and the Char.IsUpper
        /// branches do not depend on it.
        /// </summary>
        public static void Init()
        {
            _nonUpperCaseBaseLineReference.Add('a');
            _nonUpperCaseBaseLineReference.Add('b');
            _nonUpperCaseBaseLineReference.Add('c');
            _nonUpperCaseBaseLineReference.Add('d');
            _nonUpperCaseBaseLineReference.Add('e');
            _nonUpperCaseBaseLineReference.Add('h');
            _nonUpperCaseBaseLineReference.Add('i');
            _nonUpperCaseBaseLineReference.Add('k');
            _nonUpperCaseBaseLineReference.Add('l');
            _nonUpperCaseBaseLineReference.Add('m');
            _nonUpperCaseBaseLineReference.Add('n');
            _nonUpperCaseBaseLineReference.Add('o');
            _nonUpperCaseBaseLineReference.Add('r');
            _nonUpperCaseBaseLineReference.Add('s');
            _nonUpperCaseBaseLineReference.Add('t');
            _nonUpperCaseBaseLineReference.Add('u');
            _nonUpperCaseBaseLineReference.Add('v');
            _nonUpperCaseBaseLineReference.Add('w');
            _nonUpperCaseBaseLineReference.Add('x');
            _nonUpperCaseBaseLineReference.Add('z');

            // Latin letters with diaeresis also count as baseliners.
            _nonUpperCaseBaseLineReference.Add('ä');
            _nonUpperCaseBaseLineReference.Add('ö');
            _nonUpperCaseBaseLineReference.Add('ü');

            // Cyrillic lowercase letters; д, р, у, ц, щ are left out here and appear in the
            // descender list instead.
            _nonUpperCaseBaseLineReference.Add('а');
            _nonUpperCaseBaseLineReference.Add('б');
            _nonUpperCaseBaseLineReference.Add('в');
            _nonUpperCaseBaseLineReference.Add('г');
            _nonUpperCaseBaseLineReference.Add('е');
            _nonUpperCaseBaseLineReference.Add('ж');
            _nonUpperCaseBaseLineReference.Add('з');
            _nonUpperCaseBaseLineReference.Add('и');
            _nonUpperCaseBaseLineReference.Add('й');
            _nonUpperCaseBaseLineReference.Add('к');
            _nonUpperCaseBaseLineReference.Add('л');
            _nonUpperCaseBaseLineReference.Add('м');
            _nonUpperCaseBaseLineReference.Add('н');
            _nonUpperCaseBaseLineReference.Add('о');
            _nonUpperCaseBaseLineReference.Add('п');
            _nonUpperCaseBaseLineReference.Add('с');
            _nonUpperCaseBaseLineReference.Add('т');
            _nonUpperCaseBaseLineReference.Add('х');
            _nonUpperCaseBaseLineReference.Add('ч');
            _nonUpperCaseBaseLineReference.Add('ш');
            _nonUpperCaseBaseLineReference.Add('ъ');
            _nonUpperCaseBaseLineReference.Add('ы');
            _nonUpperCaseBaseLineReference.Add('ь');
            _nonUpperCaseBaseLineReference.Add('э');
            _nonUpperCaseBaseLineReference.Add('ю');
            _nonUpperCaseBaseLineReference.Add('я');

            _nonUpperCaseBaseLineReference.Add('ѐ');
            _nonUpperCaseBaseLineReference.Add('ё');
            _nonUpperCaseBaseLineReference.Add('ѓ');
            _nonUpperCaseBaseLineReference.Add('є');
            _nonUpperCaseBaseLineReference.Add('ѕ');
            _nonUpperCaseBaseLineReference.Add('і');
            _nonUpperCaseBaseLineReference.Add('ї');

            // Greek lowercase letters, including the accented forms, that are treated as
            // baseliners.
            _nonUpperCaseBaseLineReference.Add('ά');
            _nonUpperCaseBaseLineReference.Add('έ');
            _nonUpperCaseBaseLineReference.Add('ί');
            _nonUpperCaseBaseLineReference.Add('α');
            _nonUpperCaseBaseLineReference.Add('δ');
            _nonUpperCaseBaseLineReference.Add('ε');
            _nonUpperCaseBaseLineReference.Add('θ');
            _nonUpperCaseBaseLineReference.Add('ι');
            _nonUpperCaseBaseLineReference.Add('κ');
            _nonUpperCaseBaseLineReference.Add('λ');
            _nonUpperCaseBaseLineReference.Add('ν');
            _nonUpperCaseBaseLineReference.Add('ο');
            _nonUpperCaseBaseLineReference.Add('π');
            _nonUpperCaseBaseLineReference.Add('σ');
            _nonUpperCaseBaseLineReference.Add('τ');
            _nonUpperCaseBaseLineReference.Add('υ');
            _nonUpperCaseBaseLineReference.Add('ω');
            _nonUpperCaseBaseLineReference.Add('ϊ');
            _nonUpperCaseBaseLineReference.Add('ό');
            _nonUpperCaseBaseLineReference.Add('ύ');
            _nonUpperCaseBaseLineReference.Add('ώ');

            // Uppercase exceptions: these letters are treated as not resting on the baseline and
            // not as capital-height symbols.
            _nonBaseLinerUpperCaseReference.Add('J');
            _nonBaseLinerUpperCaseReference.Add('Q');

            _nonBaseLinerUpperCaseReference.Add('Д');
            _nonBaseLinerUpperCaseReference.Add('Ц');
            _nonBaseLinerUpperCaseReference.Add('Щ');

            // Thai consonants and vowels written on the line count as baseliners.
            _ThaiBaseLinerReference.Add('ก');
            _ThaiBaseLinerReference.Add('ข');
            _ThaiBaseLinerReference.Add('ฃ');
            _ThaiBaseLinerReference.Add('ค');
            _ThaiBaseLinerReference.Add('ฅ');
            _ThaiBaseLinerReference.Add('ฆ');
            _ThaiBaseLinerReference.Add('ง');
            _ThaiBaseLinerReference.Add('จ');
            _ThaiBaseLinerReference.Add('ฉ');
            _ThaiBaseLinerReference.Add('ช');
            _ThaiBaseLinerReference.Add('ซ');
            _ThaiBaseLinerReference.Add('ฌ');
            _ThaiBaseLinerReference.Add('ฑ');
            _ThaiBaseLinerReference.Add('ฒ');
            _ThaiBaseLinerReference.Add('ณ');
            _ThaiBaseLinerReference.Add('ด');
            _ThaiBaseLinerReference.Add('ต');
            _ThaiBaseLinerReference.Add('ถ');
            _ThaiBaseLinerReference.Add('ท');
            _ThaiBaseLinerReference.Add('ธ');
            _ThaiBaseLinerReference.Add('น');
            _ThaiBaseLinerReference.Add('บ');
            _ThaiBaseLinerReference.Add('ป');
            _ThaiBaseLinerReference.Add('ผ');
            _ThaiBaseLinerReference.Add('ฝ');
            _ThaiBaseLinerReference.Add('พ');
            _ThaiBaseLinerReference.Add('ฟ');
            _ThaiBaseLinerReference.Add('ภ');
            _ThaiBaseLinerReference.Add('ม');
            _ThaiBaseLinerReference.Add('ย');
            _ThaiBaseLinerReference.Add('ร');
            _ThaiBaseLinerReference.Add('ล');
            _ThaiBaseLinerReference.Add('ว');
            _ThaiBaseLinerReference.Add('ศ');
            _ThaiBaseLinerReference.Add('ษ');
            _ThaiBaseLinerReference.Add('ส');
            _ThaiBaseLinerReference.Add('ห');
            _ThaiBaseLinerReference.Add('ฬ');
            _ThaiBaseLinerReference.Add('อ');
            _ThaiBaseLinerReference.Add('ฮ');
            _ThaiBaseLinerReference.Add('ฯ');
            _ThaiBaseLinerReference.Add('า');
            _ThaiBaseLinerReference.Add('ำ');
            _ThaiBaseLinerReference.Add('เ');
            _ThaiBaseLinerReference.Add('แ');
            _ThaiBaseLinerReference.Add('โ');
            _ThaiBaseLinerReference.Add('ใ');
            _ThaiBaseLinerReference.Add('ไ');

            // Thai digits and signs are baseliners; of this group, only ๚ and ๛ also appear in the
            // capital-height list.
            _ThaiBaseLinerReference.Add('๏');
            _ThaiBaseLinerReference.Add('๐');
            _ThaiBaseLinerReference.Add('๑');
            _ThaiBaseLinerReference.Add('๒');
            _ThaiBaseLinerReference.Add('๓');
            _ThaiBaseLinerReference.Add('๔');
            _ThaiBaseLinerReference.Add('๕');
            _ThaiBaseLinerReference.Add('๖');
            _ThaiBaseLinerReference.Add('๗');
            _ThaiBaseLinerReference.Add('๘');
            _ThaiBaseLinerReference.Add('๙');
            _ThaiBaseLinerReference.Add('๚');
            _ThaiBaseLinerReference.Add('๛');

            // This list leaves out several consonants that are in the baseline list, for example
            // ช, ซ, ป, ฝ, ฟ, ศ, ส, ฬ, as well as ำ, โ, ใ, ไ and the digits.
            _ThaiCapitalHeightReference.Add('ก');
            _ThaiCapitalHeightReference.Add('ข');
            _ThaiCapitalHeightReference.Add('ฃ');
            _ThaiCapitalHeightReference.Add('ค');
            _ThaiCapitalHeightReference.Add('ฅ');
            _ThaiCapitalHeightReference.Add('ฆ');
            _ThaiCapitalHeightReference.Add('ง');
            _ThaiCapitalHeightReference.Add('จ');
            _ThaiCapitalHeightReference.Add('ฉ');
            _ThaiCapitalHeightReference.Add('ฌ');
            _ThaiCapitalHeightReference.Add('ฑ');
            _ThaiCapitalHeightReference.Add('ฒ');
            _ThaiCapitalHeightReference.Add('ณ');
            _ThaiCapitalHeightReference.Add('ด');
            _ThaiCapitalHeightReference.Add('ต');
            _ThaiCapitalHeightReference.Add('ถ');
            _ThaiCapitalHeightReference.Add('ท');
            _ThaiCapitalHeightReference.Add('ธ');
            _ThaiCapitalHeightReference.Add('น');
            _ThaiCapitalHeightReference.Add('บ');
            _ThaiCapitalHeightReference.Add('ผ');
            _ThaiCapitalHeightReference.Add('พ');
            _ThaiCapitalHeightReference.Add('ภ');
            _ThaiCapitalHeightReference.Add('ม');
            _ThaiCapitalHeightReference.Add('ย');
            _ThaiCapitalHeightReference.Add('ร');
            _ThaiCapitalHeightReference.Add('ล');
            _ThaiCapitalHeightReference.Add('ว');
            _ThaiCapitalHeightReference.Add('ษ');
            _ThaiCapitalHeightReference.Add('ห');
            _ThaiCapitalHeightReference.Add('อ');
            _ThaiCapitalHeightReference.Add('ฮ');
            _ThaiCapitalHeightReference.Add('ฯ');
            _ThaiCapitalHeightReference.Add('า');
            _ThaiCapitalHeightReference.Add('เ');
            _ThaiCapitalHeightReference.Add('แ');
            _ThaiCapitalHeightReference.Add('๚');
            _ThaiCapitalHeightReference.Add('๛');

            // Below-consonant marks; they are the only Thai nonspacing marks for which
            // IsUpperSymbol returns false.
            _ThaiLowerVowelReference.Add('ุ');
            _ThaiLowerVowelReference.Add('ู');
            _ThaiLowerVowelReference.Add('ฺ');

            _ThaiUpperVowelReference.Add('ั');
            _ThaiUpperVowelReference.Add('ิ');
            _ThaiUpperVowelReference.Add('ี');
            _ThaiUpperVowelReference.Add('ึ');
            _ThaiUpperVowelReference.Add('ื');
            _ThaiUpperVowelReference.Add('็');

            _ThaiUpperToneReference.Add('่');
            _ThaiUpperToneReference.Add('้');
            _ThaiUpperToneReference.Add('๊');
            _ThaiUpperToneReference.Add('๋');

            _ThaiUpperSignReference.Add('์');
            _ThaiUpperSignReference.Add('ํ');
            _ThaiUpperSignReference.Add('๎');

            // Letters with neither ascender nor descender; b, d, h, i, k, l, t are baseliners but
            // are absent here, so their height passes through GetCapitalHeightFromCharHeight
            // unchanged.
            _baseToXHeightReference.Add('a');
            _baseToXHeightReference.Add('c');
            _baseToXHeightReference.Add('e');
            _baseToXHeightReference.Add('m');
            _baseToXHeightReference.Add('n');
            _baseToXHeightReference.Add('o');
            _baseToXHeightReference.Add('r');
            _baseToXHeightReference.Add('s');
            _baseToXHeightReference.Add('u');
            _baseToXHeightReference.Add('v');
            _baseToXHeightReference.Add('w');
            _baseToXHeightReference.Add('x');
            _baseToXHeightReference.Add('z');

            _baseToXHeightReference.Add('а');
            _baseToXHeightReference.Add('в');
            _baseToXHeightReference.Add('г');
            _baseToXHeightReference.Add('е');
            _baseToXHeightReference.Add('ж');
            _baseToXHeightReference.Add('з');
            _baseToXHeightReference.Add('и');
            _baseToXHeightReference.Add('к');
            _baseToXHeightReference.Add('л');
            _baseToXHeightReference.Add('м');
            _baseToXHeightReference.Add('н');
            _baseToXHeightReference.Add('о');
            _baseToXHeightReference.Add('п');
            _baseToXHeightReference.Add('с');
            _baseToXHeightReference.Add('т');
            _baseToXHeightReference.Add('х');
            _baseToXHeightReference.Add('ч');
            _baseToXHeightReference.Add('ш');
            _baseToXHeightReference.Add('ъ');
            _baseToXHeightReference.Add('ы');
            _baseToXHeightReference.Add('ь');
            _baseToXHeightReference.Add('э');
            _baseToXHeightReference.Add('ю');
            _baseToXHeightReference.Add('я');

            _baseToXHeightReference.Add('α');
            _baseToXHeightReference.Add('ε');
            _baseToXHeightReference.Add('ι');
            _baseToXHeightReference.Add('κ');
            _baseToXHeightReference.Add('ν');
            _baseToXHeightReference.Add('ο');
            _baseToXHeightReference.Add('π');
            _baseToXHeightReference.Add('σ');
            _baseToXHeightReference.Add('τ');
            _baseToXHeightReference.Add('υ');
            _baseToXHeightReference.Add('ω');

            _descenderToXHeightReference.Add('g');
            _descenderToXHeightReference.Add('p');
            _descenderToXHeightReference.Add('q');
            _descenderToXHeightReference.Add('y');

            _descenderToXHeightReference.Add('д');
            _descenderToXHeightReference.Add('р');
            _descenderToXHeightReference.Add('у');
            _descenderToXHeightReference.Add('ц');
            _descenderToXHeightReference.Add('щ');

            _descenderToXHeightReference.Add('γ');
            _descenderToXHeightReference.Add('η');
            _descenderToXHeightReference.Add('ς');
            _descenderToXHeightReference.Add('φ');
            _descenderToXHeightReference.Add('χ');
            _descenderToXHeightReference.Add('ψ');

            // Dashes, dots, tildes and middle dots, followed by their full-width and half-width
            // forms.
            _commaHeightReference.Add('-');
            _commaHeightReference.Add('.');
            _commaHeightReference.Add('_');
            _commaHeightReference.Add('~');
            _commaHeightReference.Add('·');

            _commaHeightReference.Add('－');
            _commaHeightReference.Add('．');
            _commaHeightReference.Add('～');
            _commaHeightReference.Add('･');

            // Quotes, the comma, the degree sign and the typographic quotation marks.
            _commaHeightReference.Add('"');
            _commaHeightReference.Add('\'');
            _commaHeightReference.Add(',');
            _commaHeightReference.Add('°');
            _commaHeightReference.Add('‘');
            _commaHeightReference.Add('’');
            _commaHeightReference.Add('‚');
            _commaHeightReference.Add('‛');
            _commaHeightReference.Add('“');
            _commaHeightReference.Add('”');
            _commaHeightReference.Add('„');
            _commaHeightReference.Add('‟');

            // Ideographic comma and full stop, plus the Arabic comma.
            _commaHeightReference.Add('、');
            _commaHeightReference.Add('。');
            _commaHeightReference.Add('،');  //Arabic List Separator

            _commaHeightReference.Add('＂');
            _commaHeightReference.Add('＇');

            _commaHeightReference.Add('，');
            _commaHeightReference.Add('｡');
            _commaHeightReference.Add('､');

            // ASCII brackets and the vertical bar, followed by their full-width counterparts.
            _bracketHeightReference.Add('(');
            _bracketHeightReference.Add(')');
            _bracketHeightReference.Add('[');
            _bracketHeightReference.Add(']');
            _bracketHeightReference.Add('{');
            _bracketHeightReference.Add('}');
            _bracketHeightReference.Add('|');

            _bracketHeightReference.Add('（');
            _bracketHeightReference.Add('）');
            _bracketHeightReference.Add('［');
            _bracketHeightReference.Add('］');
            _bracketHeightReference.Add('｛');
            _bracketHeightReference.Add('｝');

            _bracketHeightReference.Add('（');
            _bracketHeightReference.Add('｜');
        }

        /// <summary>
        /// Uppercase letters pass unless they are in the exception list. Other characters need the
        /// lowercase list, and Thai-block characters get a last chance through the Thai list. After
        /// Init: 'A' gives true, 'Q' false, 'a' true, 'g' false and 'ก' true. Before Init, 'Q'
        /// gives true because the exception list is empty, and 'a' gives false.
        /// </summary>
        public static Boolean IsBaseLiner(Char code)
        {
            Boolean result = false;
            if (Char.IsUpper(code)) //well, let use general Unicode character categories.
            {
                result = true;
                if (_nonBaseLinerUpperCaseReference.Contains(code))
                { result = false; }
            }
            else
            {
                if (_nonUpperCaseBaseLineReference.Contains(code))
                { result = true; }
            }

            // This step can only add acceptance; it never turns an earlier true into false.
            if ((UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai))
            {
                if (!result)
                {
                    if (_ThaiBaseLinerReference.Contains(code))
                    { result = true; }
                }
            }

            return result;
        }

        /// <summary>
        /// Pure list membership, so the result is false for every character until Init has run.
        /// </summary>
        public static Boolean IsBaseToXHeighter(Char code)
        {
            Boolean result = false;
            if (_baseToXHeightReference.Contains(code))
            { result = true; }

            return result;
        }

        /// <summary>
        /// Uses the same uppercase rule as IsBaseLiner but has no lowercase branch, so 'a' gives
        /// false. Thai characters come only from the capital-height list, so 'ช' gives false even
        /// though it is a baseliner.
        /// </summary>
        public static Boolean IsCapitalHeightSymbol(Char code)
        {
            Boolean result = false;
            if (Char.IsUpper(code))
            {
                result = true;
                if (_nonBaseLinerUpperCaseReference.Contains(code))
                { result = false; }
            }

            if ((UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai))
            {
                if (!result)
                {
                    if (_ThaiCapitalHeightReference.Contains(code))
                    { result = true; }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true for any Thai nonspacing mark that is not a lower vowel, which covers upper
        /// vowels, tones and signs in one test. Thai consonants and all non-Thai characters give
        /// false. Before Init, the lower-vowel list is empty, so lower marks also give true.
        /// </summary>
        public static Boolean IsUpperSymbol(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai)
            {
                // The category comes from .NET Unicode data, not from the reference lists.
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    if (_ThaiLowerVowelReference.Contains(code))
                    { result = false; }
                    else
                    { result = true; }
                }
            }
            return result;
        }

        /// <summary>
        /// Uses no reference list, so it works without Init. Thai digits are accepted through their
        /// DecimalDigitNumber category, and eight further Thai code points are accepted explicitly.
        /// </summary>
        public static Boolean IsCoreSymbol(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                == UnicodeBlock.Thai)
            {
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.DecimalDigitNumber)
                {
                    result = true;
                }
                else if (
                    code == '\u0e0a'
                    || code == '\u0e0b'
                    || code == '\u0e28'
                    || code == '\u0e2a'
                    || code == '\u0e2e'
                    || code == '\u0e30'
                    || code == '\u0e3f'
                    || code == '\u0e4f'
                    )
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Both conditions are required: a Thai nonspacing mark and membership in the upper-sign
        /// list.
        /// </summary>
        public static Boolean IsUpperSign(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai)
            {
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    if (_ThaiUpperSignReference.Contains(code))
                    { result = true; }
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as IsUpperSign, tested against the tone list.
        /// </summary>
        public static Boolean IsUpperTone(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai)
            {
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    if (_ThaiUpperToneReference.Contains(code))
                    { result = true; }
                }
            }
            return result;
        }

        /// <summary>
        /// Same pattern as IsUpperSign, tested against the upper-vowel list.
        /// </summary>
        public static Boolean IsUpperVowel(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai)
            {
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    if (_ThaiUpperVowelReference.Contains(code))
                    { result = true; }
                }
            }
            return result;
        }

        /// <summary>
        /// After Init, this mirrors IsUpperSymbol: each Thai nonspacing mark makes exactly one of
        /// the two true, and every other character makes both false.
        /// </summary>
        public static Boolean IsLowerSymbol(Char code)
        {
            Boolean result = false;
            if (UnicodeBlockTools.GetBlock(code)
                    == UnicodeBlock.Thai)
            {
                if (Char.GetUnicodeCategory(code) == System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    if (_ThaiLowerVowelReference.Contains(code))
                    { result = true; }
                    else
                    { result = false; }
                }
            }
            return result;
        }

        public static Boolean IsDotHeightSymbol(Char code)
        {
            Boolean result = false;
            if (_dotHeightReference.Contains(code))
            { result = true; }

            return result;
        }

        /// <summary>
        /// Membership in the comma-height list; GetCapitalHeightFromCharHeight relies on this test
        /// to choose the comma ratio.
        /// </summary>
        public static Boolean IsCommaHeightSymbol(Char code)
        {
            Boolean result = false;
            if (_commaHeightReference.Contains(code))
            { result = true; }

            return result;
        }

        /// <summary>
        /// Membership in the bracket-height list; used by GetCapitalHeightFromCharHeight for the
        /// bracket ratio.
        /// </summary>
        public static Boolean IsBracketHeightSymbol(Char code)
        {
            Boolean result = false;
            if (_bracketHeightReference.Contains(code))
            { result = true; }

            return result;
        }

        /// <summary>
        /// Adding 0.5 before the Int32 cast rounds to the nearest integer for non-negative input:
        /// 20 × 1.35 = 27, and 27 + 0.5 truncates to 27. For negative input, truncation goes toward
        /// zero, so -10 gives -13.5 + 0.5 = -13.
        /// </summary>
        public static Int32 GetTypeSizeFromCapitalHeight(Int32 capHeight)
        {
            Int32 typeSize = (Int32)(capHeight * PointSizeToCapitalHeight + 0.5);
            return typeSize;
        }

        /// <summary>
        /// The first matching class decides the ratio, and a character in no class keeps its
        /// measured height. Capital letters are measured directly, so 'A' at 20 returns 20, while
        /// 'a' at 10 returns 15. Every branch rounds with + 0.5 before truncating.
        /// </summary>
        public static Int32 GetCapitalHeightFromCharHeight(Int32 charHeight, Char code)
        {
            Int32 captialHeight = charHeight;

            if (IsBaseToXHeighter(code))
            {
                captialHeight = (Int32)(UpperBaseToMiddleBase * charHeight + 0.5);
            }
            else if (IsDotHeightSymbol(code))
            {
                captialHeight = (Int32)(charHeight / DotSizeToCapitalHeight + 0.5);
            }
            else if (IsCommaHeightSymbol(code))
            {
                captialHeight = (Int32)(charHeight / CommaSizeToCapitalHeight + 0.5);
            }
            else if (IsBracketHeightSymbol(code))
            {
                captialHeight = (Int32)(charHeight / BracketSizeToCapitalHeight + 0.5);
            }

            return captialHeight;
        }
    }
}
