#region

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using EvroLia.Messaging;

#endregion

namespace EvroLia.DocumentObjects {
    /// <summary>
    /// Basically internal constants defining the index boundaries of the enums
    /// </summary>
    internal class FontFamilyConstants {
        /// <summary>
        /// FontFamily values below 1000 are special entries; named machine fonts start at 1000.
        /// </summary>
        internal const ushort MaxNumberOfSpecialEntries = 1000;
        internal const ushort MaxNumberOfFontFamilies = 3000;
        internal const ushort UnknownFontFamiliesStart = 20000;
    }

    public static class FontStyleHelper {
        private static readonly String[] FunnyStyleNames = new String[] {
                                                                            "ItWeb",
                                                                            "BdWeb"
                                                                        };

        private static List<Regex> _styleRegExes = new List<Regex>();
        private static Regex _unsetRegEx = null;

        /// <summary>
        /// Compile the names of the font styles to Regex 
        /// </summary>
        public static void CompileNamesToRegEx() {
            // Both the style list and the separator pattern must exist before compilation is
            // skipped; this check is not guarded against concurrent callers.
            if(_unsetRegEx != null && _styleRegExes.Count > 0) {
                return; // Already compiled
            }

            var styles = Enum.GetValues(typeof (FontStyle));
            ushort maxNumberOfStyles = (ushort) styles.Length;
            ushort currentIndex;
            // Starts at enum position 3 and stops before the last value, so the first three and
            // the final FontStyle values never become search patterns.
            for(currentIndex = 3; currentIndex < maxNumberOfStyles - 1; currentIndex++) {
                //missing stuff at the end has to be done for Regex
                String styleName = styles.GetValue(currentIndex).ToString();
                var currentRegEx = new Regex(styleName, RegexOptions.IgnoreCase);
                _styleRegExes.Add(currentRegEx);
            }
            // These abbreviations are appended after the enum-derived patterns and are mapped back
            // to Italic and Bold in StandardizeFontStyle.
            foreach(String curFunnyStyleName in FunnyStyleNames) {
                var currentRegEx = new Regex(curFunnyStyleName, RegexOptions.IgnoreCase);
                _styleRegExes.Add(currentRegEx);
            }
            // Used only when no style name matches; a separator character then marks the style as
            // Unknown instead of Regular.
            _unsetRegEx = new Regex(@"[_,-]", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Add new member to FontStyle styleList. Handle enum-content that is original to DALRERIX.
        /// </summary>
        /// <param name="styleList"></param>
        /// <param name="specificStyle"></param>
        /// <exception cref="Hint"></exception>
        public static void Add(ref FontStyle styleList, FontStyle specificStyle) {
            bool illegalAddition = false;
            if(specificStyle == FontStyle.Regular) {
                //not allowed to add Regular to combination
                if(IsIncompatibleWithRegular(styleList)) {
                    illegalAddition = true;
                }
            } else {
                //not allowed to add specialising font styles to "Regular" flag
                if(IsMember(styleList, FontStyle.Regular) && IsIncompatibleWithRegular(specificStyle)) {
                    illegalAddition = true;
                }
            }
            if(illegalAddition) {
                throw new Hint(HintType.HintComment);
            }
            styleList = (FontStyle) ((ushort) styleList | (ushort) specificStyle);
        }

        /// <summary>
        /// Remove existing member from FontStyle styleList
        /// </summary>
        /// <param name="styleList"></param>
        /// <param name="specificStyle"></param>
        public static void Remove(ref FontStyle styleList, FontStyle specificStyle) {
            styleList = (FontStyle) ((ushort) styleList & ~(ushort) specificStyle);
        }

        /// <summary>
        /// Reset FontStyle to Unset
        /// </summary>
        /// <param name="styleList"></param>
        public static void Unset(ref FontStyle styleList) {
            styleList = FontStyle.Unset;
        }

        /// <summary>
        /// Reset FontStyle to Unknown
        /// </summary>
        /// <param name="styleList"></param>
        public static void SetUnknown(ref FontStyle styleList) {
            styleList = FontStyle.Unknown;
        }

        /// <summary>
        /// reset FontStyle to Unset and add slanted members
        /// </summary>
        /// <param name="styleList"></param>
        public static void SetSlantedActive(ref FontStyle styleList) {
            styleList = FontStyle.Unset;
            Add(ref styleList, FontStyle.Italic);
            Add(ref styleList, FontStyle.Oblique);
        }

        /// <summary>
        /// reset FontStyle to Unset and add dense members
        /// </summary>
        /// <param name="styleList"></param>
        public static void SetDenseActive(ref FontStyle styleList) {
            styleList = FontStyle.Unset;
            Add(ref styleList, FontStyle.Narrow);
            Add(ref styleList, FontStyle.Condensed);
        }

        /// <summary>
        /// Check if one FontStyle member is contained in the provided FontStyle wrapper
        /// </summary>
        /// <param name="styleList"></param>
        /// <param name="specificStyle"></param>
        /// <returns></returns>
        public static bool IsMember(FontStyle styleList, FontStyle specificStyle) {
            // A zero value is compared for equality, because ANDing with zero would never report
            // membership.
            if((ushort) styleList == 0 || (ushort) specificStyle == 0) {
                // Default Value
                return (styleList == specificStyle);
            } else {
                return !(((ushort) styleList & (ushort) specificStyle) == 0);
            }
        }

        /// <summary>
        /// Check if FontStyle is Unset
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsUnset(FontStyle styleList) {
            return styleList == FontStyle.Unset;
        }

        /// <summary>
        /// Check if FontStyle is Unknown
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsUnknown(FontStyle styleList) {
            return styleList == FontStyle.Unknown;
        }

        /// <summary>
        /// Check if FontStyle is Inhomogeneous
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsInhomogeneous(FontStyle styleList) {
            return styleList == FontStyle.Inhomogeneous;
        }

        /// <summary>
        /// Check if FontStyle is undefined,i.e. "Unknown" or "Unset" or has 0 as internal representation. Needed becaus Unset is not a FontStyle in the strict sense
        /// </summary>
        /// <returns></returns>
        public static bool IsUndefined(FontStyle style) {
            bool result = false;
            // Treats a zero value and Unknown alike as undefined.
            if((ushort) style == 0 || style == FontStyle.Unknown) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Check if there are any slanted members
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsSlanted(FontStyle styleList) {
            bool result = false;
            //check for slanted members
            if(((ushort) styleList & (ushort) FontStyle.Italic) != 0) {
                result = true;
            } else if(((ushort) styleList & (ushort) FontStyle.Oblique) != 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Check for dense members
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsDense(FontStyle styleList) {
            bool result = false;
            //check for dense members
            if(((ushort) styleList & (ushort) FontStyle.Condensed) != 0) {
                result = true;
            } else if(((ushort) styleList & (ushort) FontStyle.Narrow) != 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Check for bold members
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsBold(FontStyle styleList) {
            bool result = false;
            //check for bold members
            if(((ushort) styleList & (ushort) FontStyle.Bold) != 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Check for "Regular" members
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsRegular(FontStyle styleList) {
            bool result = false;
            //check for "Regular" members
            if(((ushort) styleList & (ushort) FontStyle.Regular) != 0) {
                result = true;
            }
            return result;
        }


        /// <summary>
        /// Check for "Spaced" members
        /// </summary>
        /// <param name="styleList"></param>
        /// <returns></returns>
        public static bool IsSpaced(FontStyle styleList) {
            bool result = false;
            //check for "Spaced" members
            if(((ushort) styleList & (ushort) FontStyle.Spaced) != 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns true only when both styles are known and comparable and the lower level has
        /// Spaced, Bold or Slanted while the upper level lacks it. Regular alone never produces
        /// contrast.
        /// </summary>
        public static bool Contrast(FontStyle lowerLevelStyle, FontStyle upperLevelStyle) {
            bool result = false;

            bool lowerLevelIsComparable = false;
            bool upperLevelIsComparable = false;

            if(lowerLevelStyle != FontStyle.Unknown) {
                if(IsSpaced(lowerLevelStyle) || IsRegular(lowerLevelStyle) || IsBold(lowerLevelStyle) ||
                   IsSlanted(lowerLevelStyle)) {
                    lowerLevelIsComparable = true;
                }
            }

            if(upperLevelStyle != FontStyle.Unknown) {
                if(IsSpaced(upperLevelStyle) || IsRegular(upperLevelStyle) || IsBold(upperLevelStyle) ||
                   IsSlanted(upperLevelStyle)) {
                    upperLevelIsComparable = true;
                }
            }

            if(lowerLevelIsComparable) {
                if(upperLevelIsComparable) {
                    if(IsSpaced(lowerLevelStyle) && !IsSpaced(upperLevelStyle)) {
                        result = true;
                    }
                    if(IsBold(lowerLevelStyle) && !IsBold(upperLevelStyle)) {
                        result = true;
                    }
                    if(IsSlanted(lowerLevelStyle) && !IsSlanted(upperLevelStyle)) {
                        result = true;
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// CompileNamesToRegEx must have run first. Every matching pattern is ORed in, so a string
        /// matching Italic and Bold yields both; startPosMatch holds the index from the last
        /// pattern that matched. Empty input returns Unset with -1.
        /// </summary>
        public static FontStyle StandardizeFontStyle(String inputFontStyle, out int startPosMatch) {
            FontStyle mappedStyle = FontStyle.Unset;
            startPosMatch = -1;
            if(inputFontStyle.Length > 0) {
                bool foundMatch = false;
                foreach(Regex currentStyleRegEx in _styleRegExes) {
                    Match currentMatch = currentStyleRegEx.Match(inputFontStyle);
                    if(currentMatch.Success) {
                        FontStyle matchStyle = FontStyle.Unset;
                        if(String.Equals(currentMatch.Value, "ItWeb", StringComparison.OrdinalIgnoreCase)) {
                            matchStyle = FontStyle.Italic;
                        } else if(String.Equals(currentMatch.Value, "BdWeb", StringComparison.OrdinalIgnoreCase)) {
                            matchStyle = FontStyle.Bold;
                        } else {
                            // Parses the matched text back to the enum ignoring case, so each
                            // pattern text must equal an enum name.
                            matchStyle = (FontStyle) Enum.Parse(typeof (FontStyle), currentMatch.Value, true);
                        }
                        // Throws Hint when the input combines Regular with Italic, Bold or
                        // Oblique.
                        Add(ref mappedStyle, matchStyle);
                        foundMatch = true;
                        startPosMatch = currentMatch.Groups[0].Index;
                    }
                }
                if(!foundMatch) {
                    Match notMatch = _unsetRegEx.Match(inputFontStyle);
                    if(notMatch.Success) {
                        mappedStyle = FontStyle.Unknown;
                        startPosMatch = notMatch.Groups[0].Index;
                    } else {
                        // Text with no style name and no separator is taken as Regular.
                        mappedStyle = FontStyle.Regular;
                    }
                }
            }
            return mappedStyle;
        }

        #region private functions

        private static bool IsIncompatibleWithRegular(FontStyle styleList) {
            bool incompatible = false;
            if(IsMember(styleList, FontStyle.Italic)) {
                incompatible = true;
            } else if(IsMember(styleList, FontStyle.Bold)) {
                incompatible = true;
            } else if(IsMember(styleList, FontStyle.Oblique)) {
                incompatible = true;
            }
            return incompatible;
        }

        #endregion
    }

    /// <summary>
    /// Central module for handling font families in DALRERIX
    /// </summary>
    public static class FontFamilyHelper {
        private static Regex _familyNameRegEx;

        /// <summary>
        /// Add regular expressions for matching the font family names defined in the FontFamily enum
        /// </summary>
        public static void CompileNamesToRegEx() {
            if(_familyNameRegEx != null) {
                return; //already compiled
            }
            // Builds an anchored alternation such as "^(Arial|Calibri|...)" from enum names whose
            // value is at least 1000, stopping after the last named font.
            String allFamiliesRegEx = "^(";
            var families = Enum.GetValues(typeof (FontFamily));
            ushort maxNumberOfFamilies = (ushort) families.Length;
            ushort currentIndex = 0;
            for(; currentIndex < maxNumberOfFamilies; currentIndex++) {
                //missing stuff at the end has to be done for Regex
                if((ushort) families.GetValue(currentIndex) >= FontFamilyConstants.MaxNumberOfSpecialEntries) {
                    allFamiliesRegEx += families.GetValue(currentIndex).ToString();
                    allFamiliesRegEx += "|";
                    // The break leaves currentIndex on a name that was already appended, so that
                    // name appears twice in the pattern. If the loop ends without breaking,
                    // currentIndex equals the length and GetValue throws.
                    if((ushort) families.GetValue(currentIndex) >= (ushort) FontFamily.LastTrueFontFamily - 1) {
                        break;
                    }
                }
            }
            //in loop we write plus after names, break before we get to last so that
            //we are in synch
            allFamiliesRegEx += families.GetValue(currentIndex).ToString();
            allFamiliesRegEx += ")";
            _familyNameRegEx = new Regex(allFamiliesRegEx,
                                         RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
        }


        /// <summary>
        /// Compile a list of family names to a regular expression checker
        /// </summary>
        /// <param name="relevantFonts"></param>
        /// <returns></returns>
        public static Regex CompileNameListToRegEx(List<FontFamily> relevantFonts) {
            // An empty list underflows numberOfFamilies - 1 and then throws on the element access.
            // A single entry gives "^(Name)".
            String familyRegEx = "^(";
            ushort numberOfFamilies = (ushort) relevantFonts.Count;
            ushort currentIndex = 0;
            for(; currentIndex < numberOfFamilies - 1; currentIndex++) {
                //missing stuff at the end has to be done for Regex
                familyRegEx += relevantFonts[currentIndex];
                familyRegEx += "|";
            }
            //in loop we write plus after names, break before we get to last so that
            //we are in synch
            familyRegEx += relevantFonts[currentIndex];
            familyRegEx += ")";
            var currentRegex = new Regex(familyRegEx,
                                         RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            return currentRegex;
        }


        /// <summary>
        /// Set the family enum to a specified indexed value
        /// </summary>
        /// <param name="family"></param>
        /// <param name="index"></param>
        public static void SetIndexedMachineFont(ref FontFamily family, ushort index) {
            // Indexed fonts occupy 4000 to 4049; an index of 50 or more throws Hint for the caller
            // to handle.
            if(index >= 50) {
                //This error has to be handled by calling function
                throw new Hint(HintType.HintComment);
            } else {
                family = (FontFamily) (4000 + index);
            }
        }

        /// <summary>
        /// Check if FontFamily is set to "Unset"
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsUnset(FontFamily family) {
            return family == FontFamily.Unset;
        }

        /// <summary>
        ///  Check if FontFamily is set to "Unknown"
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsUnknown(FontFamily family) {
            return family == FontFamily.Unknown;
        }

        /// <summary>
        /// Check if FontFamily is any known computer Family
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsMachine(FontFamily family) {
            bool result = false;
            if(family == FontFamily.UnknownMachineprint) {
                result = true;
            } else if(IsMachineFontKnownByName(family)) {
                result = true;
            } else if(IsIndexedMachineFont(family)) {
                result = true;
            } else if(family == FontFamily.Inhomogeneous) {
                result = true;
            }
            return result;
        }

        public static bool IsHandwriting(FontFamily family) {
            bool result = false;
            if(family == FontFamily.Handwriting || family == FontFamily.HandCursive ||
               family == FontFamily.UnknownHandwriting) {
                result = true;
            }
            return result;
        }

        public static bool IsUnknownHandwriting(FontFamily family) {
            bool result = false;
            if(family == FontFamily.UnknownHandwriting) {
                result = true;
            }
            return result;
        }

        public static bool IsMachineFontKnownByName(FontFamily family) {
            bool result = false;
            // Named machine fonts are values 1000 up to LastTrueFontFamily.
            if((ushort) family >= FontFamilyConstants.MaxNumberOfSpecialEntries &&
               (ushort) family < (ushort) FontFamily.LastTrueFontFamily) {
                result = true;
            }
            return result;
        }

        public static bool IsIndexedMachineFont(FontFamily family) {
            bool result = false;
            if((ushort) family >= 4000 &&
               (ushort) family < 4050) {
                result = true;
            }
            return result;
        }

        public static ushort GetMachineFontIndex(FontFamily family) {
            ushort result = 0;
            if(IsIndexedMachineFont(family)) {
                // For example, 4012 maps to 12; values outside 4000..4049 throw Hint.
                result = (ushort) ((ushort) family - 4000);
            } else {
                throw new Hint(HintType.HintComment);
            }
            return result;
        }

        /// <summary>
        /// Check if FontFamily is of the Sansserif group
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsSansserif(FontFamily family) {
            bool result = false;
            switch(family) {
                case FontFamily.Sansserif:
                case FontFamily.Agency:
                case FontFamily.Arial:
                case FontFamily.Browallia:
                case FontFamily.Calibri:
                case FontFamily.Candara:
                case FontFamily.CenturyGothic:
                case FontFamily.Corbel:
                case FontFamily.Cordia:
                case FontFamily.Dotum:
                case FontFamily.Euphemia:
                case FontFamily.FranklinGothicBook:
                case FontFamily.FranklinGothicDemi:
                case FontFamily.Freesia:
                case FontFamily.GillSans:
                case FontFamily.Gulim:
                case FontFamily.Haettenschweiler:
                case FontFamily.Impact:
                case FontFamily.Leelawadee:
                case FontFamily.Lily:
                case FontFamily.MalgunGothic:
                case FontFamily.Meiryo:
                case FontFamily.MicrosoftSansSerif:
                case FontFamily.MSReferenceSansSerif:
                case FontFamily.SegoeUI:
                case FontFamily.Tahoma:
                case FontFamily.THKrub:
                case FontFamily.THSarabun:
                case FontFamily.Trebuchet:
                case FontFamily.Verdana:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Check if FontFamily is of the Serif group
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsSerif(FontFamily family) {
            bool result = false;
            switch(family) {
                case FontFamily.Serif:
                case FontFamily.Angsana:
                case FontFamily.BaskervilleOldFace:
                case FontFamily.Batang:
                case FontFamily.Bell:
                case FontFamily.Bodoni:
                case FontFamily.BookAntiqua:
                case FontFamily.BookmanOldStyle:
                case FontFamily.Cambria:
                case FontFamily.Centaur:
                case FontFamily.CenturySchoolbook:
                case FontFamily.Constantia:
                case FontFamily.Dillenia:
                case FontFamily.Elephant:
                case FontFamily.Eucrosia:
                case FontFamily.Garamond:
                case FontFamily.Georgia:
                case FontFamily.Jasmine:
                case FontFamily.PalatinoLinotype:
                case FontFamily.Rockwell:
                case FontFamily.Sylfaen:
                case FontFamily.Symbol:
                case FontFamily.TimesNewRoman:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Check if FontFamily is of the Monospaced group
        /// </summary>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool IsMonospaced(FontFamily family) {
            bool result = false;
            switch(family) {
                case FontFamily.Monospaced:
                case FontFamily.Consolas:
                case FontFamily.CourierNew:
                case FontFamily.FangSong:
                case FontFamily.Gungsuh:
                case FontFamily.LucidaConsole:
                case FontFamily.LucidaSansUnicode:
                case FontFamily.MingLiU:
                case FontFamily.MSGothic:
                case FontFamily.MSMincho:
                case FontFamily.OCRAExtended:
                case FontFamily.SimHei:
                case FontFamily.SimSun:
                    result = true;
                    break;
            }
            return result;
        }

        public static bool IsTypicalThai(FontFamily family) {
            bool result = false;
            switch(family) {
                case FontFamily.Angsana:
                case FontFamily.Browallia:
                case FontFamily.Cordia:
                case FontFamily.Dillenia:
                case FontFamily.Eucrosia:
                case FontFamily.Freesia:
                case FontFamily.Jasmine:
                case FontFamily.Lily:
                case FontFamily.THKrub:
                case FontFamily.THSarabun:
                    result = true;
                    break;
            }
            return result;
        }

        public static bool IsHandwritingLike(FontFamily family) {
            bool result = false;
            switch(family) {
                case FontFamily.Chiller:
                case FontFamily.ComicSans:
                case FontFamily.FreestyleScript:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Check if the one family is particularly contrasted from the other family. Higher-level classification only.
        /// </summary>
        /// <param name="family1"></param>
        /// <param name="family2"></param>
        /// <returns></returns>
        public static bool Contrast(FontFamily family1, FontFamily family2) {
            bool result = false;
            bool validFamily1 = false;
            bool validFamily2 = false;

            // Families outside the named or grouped sets never contrast with anything.
            if(IsMachineFontKnownByName(family1) || IsSansserif(family1) || IsSerif(family1) || IsMonospaced(family1)) {
                validFamily1 = true;
            }
            if(IsMachineFontKnownByName(family2) || IsSansserif(family2) || IsSerif(family2) || IsMonospaced(family2)) {
                validFamily2 = true;
            }
            if(validFamily1) {
                if(validFamily2) {
                    // Courier New contrasts with any non-monospaced family, and a handwriting-like
                    // family contrasts with any family that is not handwriting-like.
                    if((!IsMonospaced(family1) && family2 == FontFamily.CourierNew) ||
                       (family1 == FontFamily.CourierNew && !IsMonospaced(family2))) {
                        result = true;
                    } else if((IsHandwritingLike(family1) && (!IsHandwritingLike(family2))) ||
                              IsHandwritingLike(family2) && !IsHandwritingLike(family1)) {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Standardize font family name according to FontFamily enum
        /// </summary>
        /// <param name="inputFontFamily"></param>
        /// <returns></returns>
        public static FontFamily StandardizeFontFamily(String inputFontFamily) {
            // Spaces are removed so that "Times New Roman" can match the enum name. The pattern
            // anchors only at the start, so longer names match by prefix. CompileNamesToRegEx must
            // run first; with no match the result is UnknownMachineprint.
            String newFontFamily = inputFontFamily.Replace(" ", "");
            FontFamily mappedFamily = FontFamily.UnknownMachineprint;
            Match currentMatch = _familyNameRegEx.Match(newFontFamily);
            if(currentMatch.Success) {
                mappedFamily = (FontFamily) Enum.Parse(typeof (FontFamily), currentMatch.Value, true);
            }
            return mappedFamily;
        }
    }
}
