/*
 * Maps a UTF-16 char to a UnicodeBlock and answers script and validity questions on top of that
 * mapping. GetBlock is the single classifier: a chain of ascending upper bounds picks the first
 * block whose bound the code does not exceed. Most predicates come in pairs: a UnicodeBlock
 * overload holds the set of blocks, and a char overload calls GetBlock and delegates to it. IsCJK,
 * CompatibleBlock and the replace/reject helpers combine those predicates, while IsUnihan and
 * IsNonCharacter test fixed code ranges directly. GetMaxCode, GetMinCode, GetBlockCharList and
 * GetBlockCharSet read block bounds from the numeric values of the UnicodeBlock enum, so they
 * agree with GetBlock only while each enum value equals the upper bound GetBlock tests for that
 * block.
 */
using EvroLia.CharacterSetTools;
using EvroLia.Geometry;
using System;
using System.Collections.Generic;

namespace EvroLia.CharacterSetTools
{
    /// <summary>
    /// See http://www.unicode.org/charts/ and http://www.unicode.org/Public/UNIDATA/Blocks.txt
    /// </summary>
    public static class UnicodeBlockTools
    {
        /// <summary>
        /// The branches test upper bounds in ascending order, so each block spans from one past the
        /// previous bound up to its own bound. For example, 0x00E9 exceeds 0x007F but not 0x00FF,
        /// so it lands in Latin1Supplement. Likewise 0x4E00 passes every bound up to 0x4DFF and
        /// stops at 0x9FFF, giving CJKUnifiedIdeographs. A new or moved bound must be inserted in
        /// bound order, because a smaller bound placed after a larger one is never reached.
        /// </summary>
        public static UnicodeBlock GetBlock(char code)
        {
            UnicodeBlock block = UnicodeBlock.Unknown;

            if (code < 0)
            {
                block = UnicodeBlock.Unknown;
            }
            else if (code <= 0x007F)
            {
                // Codes 0x0000–0x007F, including the control characters 0x00–0x1F, fall in this
                // first block.
                block = UnicodeBlock.BasicLatin;
            }
            else if (code <= 0x00FF)
            {
                block = UnicodeBlock.Latin1Supplement;
            }
            else if (code <= 0x017F)
            {
                block = UnicodeBlock.LatinExtendedA;
            }
            else if (code <= 0x024F)
            {
                block = UnicodeBlock.LatinExtendedB;
            }
            else if (code <= 0x02AF)
            {
                block = UnicodeBlock.IPAExtensions;
            }
            else if (code <= 0x02FF)
            {
                block = UnicodeBlock.SpacingModifierLetters;
            }
            else if (code <= 0x036F)
            {
                block = UnicodeBlock.CombiningDiacriticalMarks;
            }
            else if (code <= 0x03FF)
            {
                block = UnicodeBlock.GreekAndCoptic;
            }
            else if (code <= 0x04FF)
            {
                block = UnicodeBlock.Cyrillic;
            }
            else if (code <= 0x052F)
            {
                block = UnicodeBlock.CyrillicSupplement;
            }
            else if (code <= 0x058F)
            {
                block = UnicodeBlock.Armenian;
            }
            else if (code <= 0x05FF)
            {
                block = UnicodeBlock.Hebrew;
            }
            else if (code <= 0x06FF)
            {
                block = UnicodeBlock.Arabic;
            }
            else if (code <= 0x074F)
            {
                block = UnicodeBlock.Syriac;
            }
            else if (code <= 0x077F)
            {
                block = UnicodeBlock.ArabicSupplement;
            }
            else if (code <= 0x07BF)
            {
                block = UnicodeBlock.Thaana;
            }
            else if (code <= 0x07FF)
            {
                block = UnicodeBlock.NKo;
            }
            else if (code <= 0x083F)
            {
                block = UnicodeBlock.Samaritan;
            }
            else if (code <= 0x085F)
            {
                block = UnicodeBlock.Mandaic;
            }
            else if (code <= 0x08FF)
            {
                block = UnicodeBlock.ArabicExtendedA;
            }
            else if (code <= 0x097F)
            {
                block = UnicodeBlock.Devanagari;
            }
            else if (code <= 0x09FF)
            {
                block = UnicodeBlock.Bengali;
            }
            else if (code <= 0x0A7F)
            {
                block = UnicodeBlock.Gurmukhi;
            }
            else if (code <= 0x0AFF)
            {
                block = UnicodeBlock.Gujarati;
            }
            else if (code <= 0x0B7F)
            {
                block = UnicodeBlock.Oriya;
            }
            else if (code <= 0x0BFF)
            {
                block = UnicodeBlock.Tamil;
            }
            else if (code <= 0x0C7F)
            {
                block = UnicodeBlock.Telugu;
            }
            else if (code <= 0x0CFF)
            {
                block = UnicodeBlock.Kannada;
            }
            else if (code <= 0x0D7F)
            {
                block = UnicodeBlock.Malayalam;
            }
            else if (code <= 0x0DFF)
            {
                block = UnicodeBlock.Sinhala;
            }
            else if (code <= 0x0E7F)
            {
                block = UnicodeBlock.Thai;
            }
            else if (code <= 0x0EFF)
            {
                block = UnicodeBlock.Lao;
            }
            else if (code <= 0x0FFF)
            {
                block = UnicodeBlock.Tibetan;
            }
            else if (code <= 0x109F)
            {
                block = UnicodeBlock.Myanmar;
            }
            else if (code <= 0x10FF)
            {
                block = UnicodeBlock.Georgian;
            }
            else if (code <= 0x11FF)
            {
                // This block spans 0x1100–0x11FF and is one of the blocks IsKoreanSpecific
                // accepts.
                block = UnicodeBlock.HangulJamo;
            }
            else if (code <= 0x137F)
            {
                block = UnicodeBlock.Ethiopic;
            }
            else if (code <= 0x139F)
            {
                block = UnicodeBlock.EthiopicSupplement;
            }
            else if (code <= 0x13FF)
            {
                block = UnicodeBlock.Cherokee;
            }
            else if (code <= 0x167F)
            {
                block = UnicodeBlock.UnifiedCanadianAboriginalSyllabics;
            }
            else if (code <= 0x169F)
            {
                block = UnicodeBlock.Ogham;
            }
            else if (code <= 0x16FF)
            {
                block = UnicodeBlock.Runic;
            }
            else if (code <= 0x171F)
            {
                block = UnicodeBlock.Tagalog;
            }
            else if (code <= 0x173F)
            {
                block = UnicodeBlock.Hanunoo;
            }
            else if (code <= 0x175F)
            {
                block = UnicodeBlock.Buhid;
            }
            else if (code <= 0x177F)
            {
                block = UnicodeBlock.Tagbanwa;
            }
            else if (code <= 0x17FF)
            {
                block = UnicodeBlock.Khmer;
            }
            else if (code <= 0x18AF)
            {
                block = UnicodeBlock.Mongolian;
            }
            else if (code <= 0x18FF)
            {
                block = UnicodeBlock.UnifiedCanadianAboriginalSyllabicsExtended;
            }
            else if (code <= 0x194F)
            {
                block = UnicodeBlock.Limbu;
            }
            else if (code <= 0x197F)
            {
                block = UnicodeBlock.TaiLe;
            }
            else if (code <= 0x19DF)
            {
                block = UnicodeBlock.NewTaiLue;
            }
            else if (code <= 0x19FF)
            {
                block = UnicodeBlock.KhmerSymbols;
            }
            else if (code <= 0x1A1F)
            {
                block = UnicodeBlock.Buginese;
            }
            else if (code <= 0x1AAF)
            {
                block = UnicodeBlock.ThaiTham;
            }
            else if (code <= 0x1B7F)
            {
                block = UnicodeBlock.Balinese;
            }
            else if (code <= 0x1BBF)
            {
                block = UnicodeBlock.Sundanese;
            }
            else if (code <= 0x1BFF)
            {
                block = UnicodeBlock.Batak;
            }
            else if (code <= 0x1C4F)
            {
                block = UnicodeBlock.Lepcha;
            }
            else if (code <= 0x1C7F)
            {
                block = UnicodeBlock.OlChiki;
            }
            else if (code <= 0x1CCF)
            {
                block = UnicodeBlock.SundaneseSupplement;
            }
            else if (code <= 0x1CFF)
            {
                block = UnicodeBlock.VedicExtensions;
            }
            else if (code <= 0x1D7F)
            {
                block = UnicodeBlock.PhoneticExtensions;
            }
            else if (code <= 0x1DBF)
            {
                block = UnicodeBlock.PhoneticExtensionsSupplement;
            }
            else if (code <= 0x1DFF)
            {
                block = UnicodeBlock.CombiningDiacriticalMarksSupplement;
            }
            else if (code <= 0x1EFF)
            {
                block = UnicodeBlock.LatinExtendedAdditional;
            }
            else if (code <= 0x1FFF)
            {
                block = UnicodeBlock.GreekExtended;
            }
            else if (code <= 0x206F)
            {
                block = UnicodeBlock.GeneralPunctuation;
            }
            else if (code <= 0x209F)
            {
                block = UnicodeBlock.SuperscriptsandSubscripts;
            }
            else if (code <= 0x20CF)
            {
                block = UnicodeBlock.CurrencySymbols;
            }
            else if (code <= 0x20FF)
            {
                block = UnicodeBlock.CombiningDiacriticalMarksforSymbols;
            }
            else if (code <= 0x214F)
            {
                block = UnicodeBlock.LetterlikeSymbols;
            }
            else if (code <= 0x218F)
            {
                block = UnicodeBlock.NumberForms;
            }
            else if (code <= 0x21FF)
            {
                block = UnicodeBlock.Arrows;
            }
            else if (code <= 0x22FF)
            {
                block = UnicodeBlock.MathematicalOperators;
            }
            else if (code <= 0x23FF)
            {
                block = UnicodeBlock.MiscellaneousTechnical;
            }
            else if (code <= 0x243F)
            {
                block = UnicodeBlock.ControlPictures;
            }
            else if (code <= 0x245F)
            {
                block = UnicodeBlock.OpticalCharacterRecognition;
            }
            else if (code <= 0x24FF)
            {
                block = UnicodeBlock.EnclosedAlphanumerics;
            }
            else if (code <= 0x257F)
            {
                block = UnicodeBlock.BoxDrawing;
            }
            else if (code <= 0x259F)
            {
                block = UnicodeBlock.BlockElements;
            }
            else if (code <= 0x25FF)
            {
                block = UnicodeBlock.GeometricShapes;
            }
            else if (code <= 0x26FF)
            {
                block = UnicodeBlock.MiscellaneousSymbols;
            }
            else if (code <= 0x27BF)
            {
                block = UnicodeBlock.Dingbats;
            }
            else if (code <= 0x27EF)
            {
                block = UnicodeBlock.MiscellaneousMathematicalSymbolsA;
            }
            else if (code <= 0x27FF)
            {
                block = UnicodeBlock.SupplementalArrowsA;
            }
            else if (code <= 0x28FF)
            {
                block = UnicodeBlock.BraillePatterns;
            }
            else if (code <= 0x297F)
            {
                block = UnicodeBlock.SupplementalArrowsB;
            }
            else if (code <= 0x29FF)
            {
                block = UnicodeBlock.MiscellaneousMathematicalSymbolsB;
            }
            else if (code <= 0x2AFF)
            {
                block = UnicodeBlock.SupplementalMathematicalOperators;
            }
            else if (code <= 0x2BFF)
            {
                block = UnicodeBlock.MiscellaneousSymbolsandArrows;
            }
            else if (code <= 0x2C5F)
            {
                block = UnicodeBlock.Glagolitic;
            }
            else if (code <= 0x2C7F)
            {
                block = UnicodeBlock.LatinExtendedC;
            }
            else if (code <= 0x2CFF)
            {
                block = UnicodeBlock.Coptic;
            }
            else if (code <= 0x2D2F)
            {
                block = UnicodeBlock.GeorgianSupplement;
            }
            else if (code <= 0x2D7F)
            {
                block = UnicodeBlock.Tifinagh;
            }
            else if (code <= 0x2DDF)
            {
                block = UnicodeBlock.EthiopicExtended;
            }
            else if (code <= 0x2DFF)
            {
                block = UnicodeBlock.CyrillicExtendedA;
            }
            else if (code <= 0x2E7F)
            {
                block = UnicodeBlock.SupplementalPunctuation;
            }
            else if (code <= 0x2EFF)
            {
                block = UnicodeBlock.CJKRadicalsSupplement;
            }
            else if (code <= 0x2FDF)
            {
                block = UnicodeBlock.KangxiRadicals;
            }
            else if (code <= 0x2FFF)
            {
                block = UnicodeBlock.IdeographicDescriptionCharacters;
            }
            else if (code <= 0x303F)
            {
                block = UnicodeBlock.CJKSymbolsandPunctuation;
            }
            else if (code <= 0x309F)
            {
                block = UnicodeBlock.Hiragana;
            }
            else if (code <= 0x30FF)
            {
                block = UnicodeBlock.Katakana;
            }
            else if (code <= 0x312F)
            {
                block = UnicodeBlock.Bopomofo;
            }
            else if (code <= 0x318F)
            {
                block = UnicodeBlock.HangulCompatibilityJamo;
            }
            else if (code <= 0x319F)
            {
                block = UnicodeBlock.Kanbun;
            }
            else if (code <= 0x31BF)
            {
                block = UnicodeBlock.BopomofoExtended;
            }
            else if (code <= 0x31EF)
            {
                block = UnicodeBlock.CJKStrokes;
            }
            else if (code <= 0x31FF)
            {
                block = UnicodeBlock.KatakanaPhoneticExtensions;
            }
            else if (code <= 0x32FF)
            {
                block = UnicodeBlock.EnclosedCJKLettersandMonths;
            }
            else if (code <= 0x33FF)
            {
                block = UnicodeBlock.CJKCompatibility;
            }
            else if (code <= 0x4DBF)
            {
                // This block spans 0x3400–0x4DBF, because CJKCompatibility ends at 0x33FF.
                // IsUnihan accepts only 0x3400–0x4DB5 of this span.
                block = UnicodeBlock.CJKUnifiedIdeographsExtensionA;
            }
            else if (code <= 0x4DFF)
            {
                block = UnicodeBlock.YijingHexagramSymbols;
            }
            else if (code <= 0x9FFF)
            {
                // This block spans 0x4E00–0x9FFF, because the previous branch stops at 0x4DFF.
                // IsUnihan accepts this span only up to 0x9FCC.
                block = UnicodeBlock.CJKUnifiedIdeographs;
            }
            else if (code <= 0xA48F)
            {
                block = UnicodeBlock.YiSyllables;
            }
            else if (code <= 0xA4CF)
            {
                block = UnicodeBlock.YiRadicals;
            }
            else if (code <= 0xA4FF)
            {
                block = UnicodeBlock.Lisu;
            }
            else if (code <= 0xA63F)
            {
                block = UnicodeBlock.Vai;
            }
            else if (code <= 0xA69F)
            {
                block = UnicodeBlock.CyrillicExtendedB;
            }
            else if (code <= 0xA6FF)
            {
                block = UnicodeBlock.Bamum;
            }
            else if (code <= 0xA71F)
            {
                block = UnicodeBlock.ModifierToneLetters;
            }
            else if (code <= 0xA7FF)
            {
                block = UnicodeBlock.LatinExtendedD;
            }
            else if (code <= 0xA82F)
            {
                block = UnicodeBlock.SylotiNagri;
            }
            else if (code <= 0xA83F)
            {
                block = UnicodeBlock.CommonIndicNumberForms;
            }
            else if (code <= 0xA87F)
            {
                block = UnicodeBlock.Phagspa;
            }
            else if (code <= 0xA8DF)
            {
                block = UnicodeBlock.Saurashtra;
            }
            else if (code <= 0xA8FF)
            {
                block = UnicodeBlock.DevanagariExtended;
            }
            else if (code <= 0xA92F)
            {
                block = UnicodeBlock.KayahLi;
            }
            else if (code <= 0xA95F)
            {
                block = UnicodeBlock.Rejang;
            }
            else if (code <= 0xA97F)
            {
                block = UnicodeBlock.HangulJamoExtendedA;
            }
            else if (code <= 0xA9DF)
            {
                block = UnicodeBlock.Javanese;
            }
            else if (code <= 0xAA5F)
            {
                block = UnicodeBlock.Cham;
            }
            else if (code <= 0xAA7F)
            {
                block = UnicodeBlock.MyanmarExtendedA;
            }
            else if (code <= 0xAADF)
            {
                block = UnicodeBlock.TaiViet;
            }
            else if (code <= 0xAAFF)
            {
                block = UnicodeBlock.MeeteiMayekExtensions;
            }
            else if (code <= 0xAB2F)
            {
                block = UnicodeBlock.EthiopicExtendedA;
            }
            else if (code <= 0xABFF)
            {
                block = UnicodeBlock.MeeteiMayek;
            }
            else if (code <= 0xD7AF)
            {
                // HangulSyllables spans 0xAC00–0xD7AF, starting right after the MeeteiMayek bound
                // of 0xABFF.
                block = UnicodeBlock.HangulSyllables;
            }
            else if (code <= 0xD7FF)
            {
                block = UnicodeBlock.HangulJamoExtendedB;
            }
            else if (code <= 0xDB7F)
            {
                // Surrogates fill 0xD800–0xDFFF across the next three branches: high surrogates
                // 0xD800–0xDB7F, high private-use 0xDB80–0xDBFF and low 0xDC00–0xDFFF. IsSurrogate
                // tests all three blocks, so this split only matters to callers comparing blocks
                // directly.
                block = UnicodeBlock.HighSurrogates;
            }
            else if (code <= 0xDBFF)
            {
                block = UnicodeBlock.HighPrivateUseSurrogates;
            }
            else if (code <= 0xDFFF)
            {
                block = UnicodeBlock.LowSurrogates;
            }
            else if (code <= 0xF8FF)
            {
                // This block spans 0xE000–0xF8FF. IsPrivateUse, and through it
                // IsCodeWhichShouldBetterBeReplaced, depend on exactly this block.
                block = UnicodeBlock.PrivateUseArea;
            }
            else if (code <= 0xFAFF)
            {
                // This block spans 0xF900–0xFAFF, which IsHanIdeograph counts as Han. IsUnihan
                // accepts only 0xF900–0xFA6D and 0xFA70–0xFAD9 of it.
                block = UnicodeBlock.CJKCompatibilityIdeographs;
            }
            else if (code <= 0xFB4F)
            {
                block = UnicodeBlock.AlphabeticPresentationForms;
            }
            else if (code <= 0xFDFF)
            {
                block = UnicodeBlock.ArabicPresentationFormsA;
            }
            else if (code <= 0xFE0F)
            {
                block = UnicodeBlock.VariationSelectors;
            }
            else if (code <= 0xFE1F)
            {
                block = UnicodeBlock.VerticalForms;
            }
            else if (code <= 0xFE2F)
            {
                block = UnicodeBlock.CombiningHalfMarks;
            }
            else if (code <= 0xFE4F)
            {
                block = UnicodeBlock.CJKCompatibilityForms;
            }
            else if (code <= 0xFE6F)
            {
                block = UnicodeBlock.SmallFormVariants;
            }
            else if (code <= 0xFEFF)
            {
                block = UnicodeBlock.ArabicPresentationFormsB;
            }
            else if (code <= 0xFFEF)
            {
                // This block spans 0xFF00–0xFFEF. IsCJK counts the whole block, so fullwidth Latin
                // such as 0xFF21 and halfwidth katakana test as CJK.
                block = UnicodeBlock.HalfwidthandFullwidthForms;
            }
            else if (code <= 0xFFFF)
            {
                // This block spans 0xFFF0–0xFFFF, the top of the char range. It therefore includes
                // the noncharacters 0xFFFE and 0xFFFF, so IsSpecial is true for them as well.
                block = UnicodeBlock.Specials;
            }
            else if (code > 0xFFFF)
            {
                block = UnicodeBlock.NotSupportedYet;
            }

            return block;
        }


        /// <summary>
        /// 私用領域の文字か？
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsPrivateUse(char code)
        {
            // This is true for 0xE000–0xF8FF only. The private-use surrogates 0xDB80–0xDBFF belong
            // to a different block and return false here.
            bool isR = (GetBlock(code) == UnicodeBlock.PrivateUseArea);
            return isR;
        }

        /// <summary>
        /// 特殊用途文字（Specials）か？
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsSpecial(char code)
        {
            // This covers 0xFFF0–0xFFFF as bounded in GetBlock, so it overlaps IsNonCharacter at
            // 0xFFFE and 0xFFFF.
            bool isR = (GetBlock(code) == UnicodeBlock.Specials);
            return isR;
        }

        // ************************

        //http://ja.wikipedia.org/wiki/CJK漢字#www.unicode.org

        private static bool IsHanIdeograph(UnicodeBlock block)
        {
            // Kanbun (0x3190–0x319F) is counted as Han alongside the unified and compatibility
            // ideograph blocks. This accepts codes that IsUnihan rejects, such as 0x3190 and
            // 0x9FFF. Because this overload is private, outside callers reach it only through the
            // char overload or through IsCJK.
            switch (block)
            {
                case UnicodeBlock.Kanbun:
                case UnicodeBlock.CJKUnifiedIdeographsExtensionA:
                case UnicodeBlock.CJKUnifiedIdeographs:
                case UnicodeBlock.CJKCompatibilityIdeographs:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsHanIdeograph(char code)
        {
            // The char is classified first and then the block test is applied. For 0x6F22,
            // GetBlock gives CJKUnifiedIdeographs, so the result is true.
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsHanIdeograph(block);
        }

        // ************************

        public static bool IsRadicalOrStroke(UnicodeBlock block)
        {
            // This matches the span 0x2E80–0x2FFF as GetBlock bounds it (radicals supplement,
            // Kangxi radicals, ideographic description characters) plus CJKStrokes at
            // 0x31C0–0x31EF.
            switch (block)
            {
                case UnicodeBlock.CJKRadicalsSupplement:
                case UnicodeBlock.KangxiRadicals:
                case UnicodeBlock.IdeographicDescriptionCharacters:
                case UnicodeBlock.CJKStrokes:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsRadicalOrStroke(char code)
        {
            // Like the other char overloads, this classifies with GetBlock and delegates, so its
            // answer moves whenever a GetBlock bound moves.
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsRadicalOrStroke(block);
        }

        // ************************

        public static bool IsChineseSpecific(UnicodeBlock block)
        {
            // This matches Bopomofo 0x3100–0x312F and BopomofoExtended 0x31A0–0x31BF. The Kanbun
            // block between them is counted as Han instead.
            switch (block)
            {
                case UnicodeBlock.Bopomofo:
                case UnicodeBlock.BopomofoExtended:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsChineseSpecific(char code)
        {
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsChineseSpecific(block);
        }

        // ************************

        public static bool IsJapaneseSpecific(UnicodeBlock block)
        {
            // This matches Hiragana 0x3040–0x309F, Katakana 0x30A0–0x30FF and the phonetic
            // extensions 0x31F0–0x31FF. Halfwidth katakana sit in HalfwidthandFullwidthForms, so
            // they return false here; IsCJK still accepts them.
            switch (block)
            {
                case UnicodeBlock.Hiragana:
                case UnicodeBlock.Katakana:
                case UnicodeBlock.KatakanaPhoneticExtensions:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsJapaneseSpecific(char code)
        {
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsJapaneseSpecific(block);
        }

        // ************************

        public static bool IsKoreanSpecific(UnicodeBlock block)
        {
            // This matches HangulJamo 0x1100–0x11FF, HangulCompatibilityJamo 0x3130–0x318F and
            // HangulSyllables 0xAC00–0xD7AF. HangulJamoExtendedA and HangulJamoExtendedB are not
            // in this set and give false.
            switch (block)
            {
                case UnicodeBlock.HangulJamo:
                case UnicodeBlock.HangulCompatibilityJamo:
                case UnicodeBlock.HangulSyllables:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsKoreanSpecific(char code)
        {
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsKoreanSpecific(block);
        }

        // ************************

        public static bool IsYi(UnicodeBlock block)
        {
            // This matches YiSyllables 0xA000–0xA48F and YiRadicals 0xA490–0xA4CF.
            switch (block)
            {
                case UnicodeBlock.YiSyllables:
                case UnicodeBlock.YiRadicals:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsYi(char code)
        {
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsYi(block);
        }

        // ************************



        public static bool IsCJK(UnicodeBlock block)
        {
            // The result is the union of the six group tests plus two single blocks, and
            // evaluation stops at the first true clause. Blocks such as CJKCompatibility
            // (0x3300–0x33FF), EnclosedCJKLettersandMonths and CJKCompatibilityForms are not
            // listed and give false. CompatibleBlock relies on this set to decide which scripts
            // may be mixed.
            if (
                IsHanIdeograph(block) ||
                IsRadicalOrStroke(block) ||
                IsChineseSpecific(block) ||
                IsJapaneseSpecific(block) ||
                IsKoreanSpecific(block) ||
                IsYi(block) ||
                (block == UnicodeBlock.HalfwidthandFullwidthForms) ||
                (block == UnicodeBlock.CJKSymbolsandPunctuation)
                )
                return true;
            return false;
        }

        /// <summary>
        /// 漢字識別処理用の文字か？
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsCJK(char code)
        {
            // For example, 0x3042 gives Hiragana and is accepted by IsJapaneseSpecific, so the
            // result is true. 0x0041 gives BasicLatin and fails every clause, so the result is
            // false.
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsCJK(block);
        }


        // ************************

        public static bool IsThai(UnicodeBlock block)
        {
            // Only the Thai block, 0x0E00–0x0E7F, matches. Lao and other neighbouring blocks give
            // false.
            if (block == UnicodeBlock.Thai)
                return true;
            return false;
        }

        public static bool IsThai(char code)
        {
            UnicodeBlock block = UnicodeBlockTools.GetBlock(code);
            return IsThai(block);
        }

        // ************************

        public static bool IsUnihan(char code)
        {
            // This skips GetBlock and checks four fixed ranges that are narrower than the Han
            // blocks. Codes 0x4DB6–0x4DBF, 0x9FCD–0x9FFF, 0xFA6E–0xFA6F and 0xFADA–0xFAFF pass
            // IsHanIdeograph yet give false here, and Kanbun is excluded entirely. For example,
            // 0x9FCC returns true and 0x9FCD returns false.
            bool r = false;
            if (code >= 0x3400 && code <= 0x4DB5)
            {
                r = true;
            }
            else if (code >= 0x4E00 && code <= 0x9FCC)
            {
                r = true;
            }
            else if (code >= 0xF900 && code <= 0xFA6D)
            {
                r = true;
            }
            else if (code >= 0xFA70 && code <= 0xFAD9)
            {
                r = true;
            }
            return r;
        }

        // ************************

        public static bool IsOCR(char code)
        {
            // This is true for 0x2440–0x245F, the span GetBlock assigns to
            // OpticalCharacterRecognition.
            return (UnicodeBlockTools.GetBlock(code) == UnicodeBlock.OpticalCharacterRecognition);
        }

        public static bool IsSurrogate(char code)
        {
            bool r = false;
            // Together the three surrogate blocks span 0xD800–0xDFFF. Each half of a surrogate
            // pair is tested on its own, so a well-formed pair still yields true for both of its
            // chars.
            UnicodeBlock block = GetBlock(code);
            //(LowSurrogates, HighSurrogates, HighPrivateUseSurrogates)
            if (
                block == UnicodeBlock.LowSurrogates ||
                block == UnicodeBlock.HighSurrogates ||
                    block == UnicodeBlock.HighPrivateUseSurrogates
                )
            {
                r = true;
            }
            return r;
        }

        /// <summary>
        /// FDD0–FDEF and FFFE–FFFF
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsNonCharacter(char code)
        {
            bool r = false;
            // The span is inclusive, 32 codes. These codes lie inside the span GetBlock assigns to
            // ArabicPresentationFormsA, so they can only be found by testing the code, not the
            // block. 0xFFFE and 0xFFFF are also in Specials.
            if (code >= '\uFDD0' && code <= '\uFDEF')
            {
                r = true;
            }
            else if (code == '\uFFFE')
            {
                r = true;
            }
            else if (code == '\uFFFF')
            {
                r = true;
            }
            return r;
        }

        // ************************

        public static bool IsCodeWhichShouldBetterBeReplaced(char code)
        {
            bool isR = false;

            // Only PrivateUseArea, 0xE000–0xF8FF, qualifies here. The high private-use surrogates
            // are caught by IsCodeWhichShouldBetterBeRejected instead, so no code is both replaced
            // and rejected.
            if (IsPrivateUse(code))
            {
                isR = true;
            }
            return isR;
        }

        public static bool IsCodeWhichShouldBetterBeRejected(char code)
        {
            bool isR = false;

            // The three tests overlap at 0xFFFE and 0xFFFF, which are both noncharacters and
            // Specials. Any match gives true, so the order does not change the result. Together
            // they reject 0xD800–0xDFFF, 0xFDD0–0xFDEF and 0xFFF0–0xFFFF.
            if (IsSurrogate(code))
            {
                isR = true;
            }
            else if (IsNonCharacter(code))
            {
                isR = true;
            }
            else if (IsSpecial(code))
            {
                isR = true;
            }
            return isR;
        }
        // ************************

        /// <summary>
        /// arrange a block to char list.
        /// </summary>
        /// <param name="block"></param>
        /// <returns></returns>
        public static List<char> GetBlockCharList(UnicodeBlock block)
        {
            List<char> rCharList = new List<char>();
            // Unknown returns an empty list without scanning.
            if (block != UnicodeBlock.Unknown)
            {
                List<char> l = new List<char>();
                int code;
                // The loop walks downward from the enum's numeric value while GetBlock still
                // returns the same block, collecting codes from the top. For an enum value of
                // 0x00FF, Latin1Supplement collects 0xFF down to 0x80 and stops at 0x7F, which is
                // BasicLatin. When the walk reaches code 0, the next value, -1, becomes 0xFFFF
                // under the default unchecked cast; that is Specials, so the walk for BasicLatin
                // ends there. If GetBlock does not map the enum value itself to the block, the
                // list stays empty.
                for (code = (int)block; UnicodeBlockTools.GetBlock((char)code) == block; code--)
                {
                    l.Add((char)code);
                }
                int count = l.Count;
                // The list is copied in reverse so that the result runs in ascending order from
                // the block's lowest code.
                for (int i = count - 1; i >= 0; i--)
                {
                    rCharList.Add(l[i]);
                }
            }
            return rCharList;
        }

        public static char GetMaxCode(UnicodeBlock block)
        {
            // The enum's numeric value is treated as the block's highest code. The result is a
            // real bound only when that value equals the upper bound GetBlock tests for the block.
            return (char)block;
        }

        public static char GetMinCode(UnicodeBlock block)
        {
            // Enum.GetValues returns the values sorted by their underlying numbers, so the entry
            // just before the block's entry is the next lower enum value.
            Array values = Enum.GetValues(typeof(UnicodeBlock));
            int length = values.Length;
            int index = 0;
            for (; index < length; index++)
            {
                if ((UnicodeBlock)values.GetValue(index) == block)
                {
                    break;
                }
            }
            char ch = (char)0;
            // The minimum is one past the previous enum value; for the first entry, index stays 0
            // and the result is 0. For example, if the previous value is 0x007F, the block starts
            // at 0x0080. A value not defined in the enum runs the loop to the end, and the result
            // becomes the last defined value plus one.
            if (index > 0)
            {
                // Adding 1 to an enum value adds to its underlying number before the cast to char.
                ch = (char)(((UnicodeBlock)values.GetValue(index - 1)) + 1);
            }
            return ch;
        }

        public static CharacterSet GetBlockCharSet(UnicodeBlock block)
        {
            char min = GetMinCode(block);
            char max = GetMaxCode(block);
            // Both bounds come from enum values rather than from GetBlock, so this set matches
            // GetBlockCharList only while the enum values and GetBlock's bounds agree.
            CharacterSet cs = new CharacterSet(min, max);
            return cs;
        }

        public static bool CompatibleBlock(UnicodeBlock block1, UnicodeBlock block2)
        {
            bool isR = true;
            // The first two branches reject pairs where exactly one block is CJK, and the third
            // rejects pairs where exactly one is Thai. Every other pair counts as compatible,
            // including unrelated scripts such as Cyrillic with BasicLatin. For example, Hiragana
            // with CJKUnifiedIdeographs gives true, BasicLatin with Hiragana gives false, and Thai
            // with Lao gives false.
            if (IsCJK(block1) && !IsCJK(block2))
            {
                isR = false;
            }
            else if (IsCJK(block2) && !IsCJK(block1))
            {
                isR = false;
            }
            else if (IsThai(block1) != IsThai(block2))
            {
                isR = false;
            }
            return isR;
        }

        public static bool CompatibleBlock(char code1, char code2)
        {
            bool isR = true;
            // Each char is classified, then the block overload decides. For example, 0x0041 with
            // 0x0416 (BasicLatin and Cyrillic) gives true, while 0x0041 with 0x3042 gives false.
            UnicodeBlock block1 = UnicodeBlockTools.GetBlock(code1);
            UnicodeBlock block2 = UnicodeBlockTools.GetBlock(code2);
            isR = CompatibleBlock(block1, block2);
            return isR;
        }
    }

}
