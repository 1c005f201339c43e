namespace EvroLia.LogicalLayout
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Class to handle enumeration symbols.
    /// </summary>
    public static class EnumerationSymbols
    {
        #region Enumerations (2)

        /// <summary>
        /// The value names are also used as regex group names in the static constructor, so
        /// renaming a value changes the names of the groups that matches are read by.
        /// </summary>
        public enum EnumerationType : ushort
        {
            /// <summary>
            /// Arabic number ending with a dot.
            /// </summary>
            AND = 0,

            /// <summary>
            /// Arabic number ending with a round bracket.
            /// </summary>
            ANRB,

            /// <summary>
            /// Arabic number enclosed by two round brackets.
            /// </summary>
            AN2RB,

            /// <summary>
            /// Arabic number without dot or round bracket.
            /// </summary>
            AN,

            /// <summary>
            /// Roman number ending with a dot.
            /// </summary>
            RND,

            /// <summary>
            /// Roman number ending with a round bracket.
            /// </summary>
            RNRB,

            /// <summary>
            /// Roman number enclosed by two round brackets.
            /// </summary>
            RN2RB,

            /// <summary>
            /// Roman number without dot or round bracket.
            /// </summary>
            RN,

            /// <summary>
            /// Small roman number ending with a dot.
            /// </summary>
            SRND,

            /// <summary>
            /// Small roman number ending with a round bracket.
            /// </summary>
            SRNRB,

            /// <summary>
            /// Small roman number enclosed by two round brackets.
            /// </summary>
            SRN2RB,

            /// <summary>
            /// Small roman number without dot or round bracket.
            /// </summary>
            SRN,

            /// <summary>
            /// Upper alphabetical character ending with a dot.
            /// </summary>
            UD,

            /// <summary>
            /// Upper alphabetical character ending with a round bracket.
            /// </summary>
            URB,

            /// <summary>
            /// Upper alphabetical character enclosed by two round brackets.
            /// </summary>
            U2RB,

            /// <summary>
            /// Upper alphabetical character without dot or round bracket.
            /// </summary>
            U,

            /// <summary>
            /// Lower alphabetical character ending with a dot.
            /// </summary>
            LD,

            /// <summary>
            /// Lower alphabetical character ending with a round bracket.
            /// </summary>
            LRB,

            /// <summary>
            /// Lower alphabetical character enclosed by two round brackets.
            /// </summary>
            L2RB,

            /// <summary>
            /// Lower alphabetical character without dot or round bracket.
            /// </summary>
            L,

            /// <summary>
            /// Bullet symbol.
            /// </summary>
            B,

            /// <summary>
            /// Middle point symbol.
            /// </summary>
            MP,

            /// <summary>
            /// Triangular bullet symbol.
            /// </summary>
            TB,

            /// <summary>
            /// Greater than symbol.
            /// </summary>
            GT,

            /// <summary>
            /// Hyphen symbol.
            /// </summary>
            H
        }

        /// <summary>
        /// Describes the relative order of two enumeration types.
        /// </summary>
        public enum EnumerationTypeOrder : byte
        {
            /// <summary>
            /// The first type is the outer level, with the second nested inside it.
            /// </summary>
            Precedes = 0,

            Succeeds,

            Equivalent,

            /// <summary>
            /// Returned for pairs GetOrder has no rule for, including every bullet-like type paired
            /// with another type.
            /// </summary>
            Unknown
        }
        #endregion Enumerations 

        #region Fields (29)

        /// <summary>
        /// Regex expression for an arabic number in parantheses.
        /// </summary>
        public static string ArabicNumber;

        /// <summary>
        /// Regex expression for an roman number in parantheses.
        /// </summary>
        public static string RomanNumber;

        /// <summary>
        /// Regex expression for an small roman number in parantheses.
        /// </summary>
        public static string SmallRomanNumber;

        /// <summary>
        /// Regex expression for an upper case alphabet character in parantheses.
        /// </summary>
        public static string UpperCaseAlpha;

        /// <summary>
        /// Regex expression for an lower case alphabet character in parantheses.
        /// </summary>
        public static string LowerCaseAlpha;

        /// <summary>
        /// Regex expression for an bullet.
        /// </summary>
        public static string Bullet;

        /// <summary>
        /// Regex expression for an middle point.
        /// </summary>
        public static string MiddlePoint;

        /// <summary>
        /// Regex expression for an triangular bullet.
        /// </summary>
        public static string TriangularBullet;

        /// <summary>
        /// Regex expression for a greater than symbol.
        /// </summary>
        public static string GreaterThan;

        /// <summary>
        /// Regex expression for a hyphen.
        /// </summary>
        public static string Hyphen;


        /// <summary>
        /// Regex expression for an arabic number with a dot.
        /// </summary>
        public static string ArabicNumberWithDot;

        /// <summary>
        /// Regex expression for an arabic number with a round bracket.
        /// </summary>
        public static string ArabicNumberWithRoundBracket;

        /// <summary>
        /// Regex expression for an arabic number with two round brackets.
        /// </summary>
        public static string ArabicNumberWithTwoRoundBrackets;

        /// <summary>
        /// Regex expression for an roman number with a dot.
        /// </summary>
        public static string RomanNumberWithDot;

        /// <summary>
        /// Regex expression for an roman number with a round bracket.
        /// </summary>
        public static string RomanNumberWithRoundBracket;

        /// <summary>
        /// Regex expression for an roman number with two round brackets.
        /// </summary>
        public static string RomanNumberWithTwoRoundBrackets;

        /// <summary>
        /// Regex expression for an small roman number with a dot.
        /// </summary>
        public static string SmallRomanNumberWithDot;

        /// <summary>
        /// Regex expression for an small roman number with a round bracket.
        /// </summary>
        public static string SmallRomanNumberWithRoundBracket;

        /// <summary>
        /// Regex expression for an small roman number with two round brackets.
        /// </summary>
        public static string SmallRomanNumberWithTwoRoundBrackets;

        /// <summary>
        /// Regex expression for an upper case alphabet character with a dot.
        /// </summary>
        public static string UpperCaseAlphaWithDot;

        /// <summary>
        /// Regex expression for an upper case alphabet character with a round bracket.
        /// </summary>
        public static string UpperCaseAlphaWithRoundBracket;

        /// <summary>
        /// Regex expression for an upper case alphabet character with two round bracket.
        /// </summary>
        public static string UpperCaseAlphaWithTwoRoundBrackets;

        /// <summary>
        /// Regex expression for an lower case alphabet character with a dot.
        /// </summary>
        public static string LowerCaseAlphaWithDot;

        /// <summary>
        /// Regex expression for an lower case alphabet character with a round bracket.
        /// </summary>
        public static string LowerCaseAlphaWithRoundBracket;

        /// <summary>
        /// Regex expression for an lower case alphabet character with two round bracket.
        /// </summary>
        public static string LowerCaseAlphaWithTwoRoundBrackets;


        /// <summary>
        /// Combined regex expression for all enumeration types for 'top' level.
        /// </summary>
        /// <remarks>
        /// Analyzing complete list item from leftmost character -> only matching enumerations are valid at the beginning of list items
        /// </remarks>
        public static string TopLevelLeftmostEntry; 

        /// <summary>
        /// Combined regex expression for all enumeration types for inner level (everything except roman numbers).
        /// </summary>
        /// <remarks>
        /// Analyzing complete list item from leftmost character -> only matching enumerations are valid at the beginning of list items
        /// </remarks>
        public static string InnerLevelLeftmostEntry; 

        /// <summary>
        /// Valid symbols to start a roman number.
        /// </summary>
        private static Dictionary<string, int> RomanNumbers;

        /// <summary>
        /// Valid symbols to start a small roman number.
        /// </summary>
        private static Dictionary<string, int> SmallRomanNumbers;

        #endregion Fields 

        #region Methods (12) 

        /// <summary>
        /// Strips the delimiter: AND, ANRB and AN2RB all map to AN, and so on for each family.
        /// Types without a delimiter, and the bullet-like types, map to themselves.
        /// </summary>
        public static EnumerationType ConvertToBaseType(EnumerationType type)
        {
            // Overwritten in every branch, so this starting value never reaches the caller.
            EnumerationType baseType = EnumerationType.H;

            switch (type)
            {
                case EnumerationType.AND:
                case EnumerationType.ANRB:
                case EnumerationType.AN2RB:
                    {
                        baseType = EnumerationType.AN;
                        break;
                    }
                case EnumerationType.RND:
                case EnumerationType.RNRB:
                case EnumerationType.RN2RB:
                    {
                        baseType = EnumerationType.RN;
                        break;
                    }
                case EnumerationType.SRND:
                case EnumerationType.SRNRB:
                case EnumerationType.SRN2RB:
                    {
                        baseType = EnumerationType.SRN;
                        break;
                    }
                case EnumerationType.UD:
                case EnumerationType.URB:
                case EnumerationType.U2RB:
                    {
                        baseType = EnumerationType.U;
                        break;
                    }
                case EnumerationType.LD:
                case EnumerationType.LRB:
                case EnumerationType.L2RB:
                    {
                        baseType = EnumerationType.L;
                        break;
                    }
                default:
                    {
                        baseType = type;
                        break;
                    }
            }

            return baseType;
        }

        /// <summary>
        /// Strips the delimiter characters from the matched marker text: "12." becomes "12", "(iv)"
        /// becomes "iv". Delimiter-free types and bullet-like types are returned unchanged.
        /// </summary>
        public static string ConvertToBaseType(EnumerationType extendedType, string extendedString)
        {
            string baseString = extendedString;

            // Substring failures on text that is too short, such as "" or "(", are turned into
            // FormatException so callers only need to catch one exception type.
            try
            {
                switch (extendedType)
                {
                    case EnumerationType.AND:
                    case EnumerationType.ANRB:
                    case EnumerationType.RND:
                    case EnumerationType.RNRB:
                    case EnumerationType.SRND:
                    case EnumerationType.SRNRB:
                    case EnumerationType.UD:
                    case EnumerationType.URB:
                    case EnumerationType.LD:
                    case EnumerationType.LRB:
                        {
                            // Drops the last character, the trailing dot or closing bracket.
                            baseString = extendedString.Substring(0, extendedString.Length - 1);
                            break;
                        }
                    case EnumerationType.AN2RB:
                    case EnumerationType.RN2RB:
                    case EnumerationType.SRN2RB:
                    case EnumerationType.U2RB:
                    case EnumerationType.L2RB:
                        {
                            // Drops the first and the last character, the two brackets.
                            baseString = extendedString.Substring(1, extendedString.Length - 2);
                            break;
                        }
                }
            }
            catch (Exception)
            {
                throw new FormatException();
            }

            // Catches input that was only delimiters, such as "." for AND or "()" for AN2RB.
            if (baseString == "")
            {
                throw new FormatException();
            }

            return baseString;
        }

        /// <summary>
        /// Rule table for nesting families: RN precedes AN, AN precedes L, L precedes SRN, and U
        /// precedes L and SRN. The table is not symmetric for every pair: L against U gives
        /// Succeeds, but U against L gives Precedes; RN against U, and U against AN, give Unknown.
        /// </summary>
        public static EnumerationTypeOrder GetOrder(EnumerationType type1, EnumerationType type2)
        {
            EnumerationTypeOrder result = EnumerationTypeOrder.Unknown;

            EnumerationType baseType1 = ConvertToBaseType(type1);
            EnumerationType baseType2 = ConvertToBaseType(type2);

            // The same family with different delimiters counts as equivalent, for example "1." and
            // "(2)".
            if (baseType1 == baseType2)
            {
                result = EnumerationTypeOrder.Equivalent;
            }
            else
            {
                switch (baseType1)
                {
                    case EnumerationType.RN:
                        {
                            switch (baseType2)
                            {
                                case EnumerationType.AN:
                                case EnumerationType.SRN:
                                case EnumerationType.L:
                                    {
                                        result = EnumerationTypeOrder.Precedes;
                                        break;
                                    }
                            }
                            break;
                        }
                    case EnumerationType.AN:
                        {
                            switch (baseType2)
                            {
                                case EnumerationType.RN:
                                    {
                                        result = EnumerationTypeOrder.Succeeds;
                                        break;
                                    }
                                case EnumerationType.SRN:
                                case EnumerationType.L:
                                    {
                                        result = EnumerationTypeOrder.Precedes;
                                        break;
                                    }
                            }
                            break;
                        }
                    case EnumerationType.L:
                        {
                            switch (baseType2)
                            {
                                case EnumerationType.AN:
                                case EnumerationType.RN:
                                case EnumerationType.U:
                                    {
                                        result = EnumerationTypeOrder.Succeeds;
                                        break;
                                    }
                                case EnumerationType.SRN:
                                    {
                                        result = EnumerationTypeOrder.Precedes;
                                        break;
                                    }
                            }
                            break;
                        }
                    case EnumerationType.SRN:
                        {
                            switch (baseType2)
                            {
                                case EnumerationType.AN:
                                case EnumerationType.RN:
                                case EnumerationType.U:
                                case EnumerationType.L:
                                    {
                                        result = EnumerationTypeOrder.Succeeds;
                                        break;
                                    }
                            }
                            break;
                        }
                    case EnumerationType.U:
                        {
                            switch (baseType2)
                            {
                                case EnumerationType.SRN:
                                case EnumerationType.L:
                                    {
                                        result = EnumerationTypeOrder.Precedes;
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }

            return result;
        }

        /// <summary>
        /// Maps a marker to its ordinal: "3)" gives 3, "(iv)" gives 4, "c." gives 3. Bullet-like
        /// types give 0. Malformed text throws FormatException, either from ConvertToBaseType or
        /// from the converters.
        /// </summary>
        public static int TypeToNumber(EnumerationType type, string text)
        {
            int result = 0;

            EnumerationType baseType = ConvertToBaseType(type);
            // Runs for every type, including bullets, before the switch; delimiter-free types pass
            // through unchanged.
            string baseString = ConvertToBaseType(type, text);

            switch (baseType)
            {
                case EnumerationType.AN:
                {
                    result = ArabicNumberStringToNumber(baseString);
                    break;
                }
                case EnumerationType.RN:
                {
                    result = RomanNumberStringToNumber(baseString);
                    break;
                }
                case EnumerationType.SRN:
                {
                    result = SmallRomanNumberStringToNumber(baseString);
                    break;
                }
                case EnumerationType.L:
                {
                    result = LowerCaseAlphaStringToNumber(baseString);
                    break;    
                }
                case EnumerationType.U:
                {
                    result = UpperCaseAlphaStringToNumber(baseString);
                    break;
                }
                case EnumerationType.B:
                case EnumerationType.MP:
                case EnumerationType.TB:
                case EnumerationType.H:
                {
                    // Bullets carry no ordinal, so 0 leaves them with no position in a sequence.
                    result = 0;
                    break;
                }
            }

            return result;            
        }

        static EnumerationSymbols()
        {
            // Each pattern is a named group whose name is the enum value's name, so a match
            // reveals which type it hit.
            ArabicNumber = @"(?<" + EnumerationType.AN + @">[0-9]{1,2})";
            RomanNumber = @"(?<" + EnumerationType.RN + @">[I]{1,3}|IV|V[I]{0,3}|IX|X[I]{0,3}|XIV|XV[I]{0,3}|XIX|XX[I]{0,3})";
            SmallRomanNumber = @"(?<" + EnumerationType.SRN + @">[i]{1,3}|iv|v[i]{0,3}|ix|x[i]{0,3}|xiv|xv[i]{0,3}|xix|xx[i]{0,3})";
            // Letter markers are limited to A to H and a to h, although the converters below
            // accept the whole alphabet.
            UpperCaseAlpha = @"(?<" + EnumerationType.U + @">[A-H])";
            LowerCaseAlpha = @"(?<" + EnumerationType.L + @">[a-h])";
            Bullet = @"(?<" + EnumerationType.B + @">[•])";
            MiddlePoint = @"(?<" + EnumerationType.MP + @">[·])";
            TriangularBullet = @"(?<" + EnumerationType.TB + @">[‣])";
            GreaterThan = @"(?<" + EnumerationType.GT + @">[>])";
            Hyphen = @"(?<" + EnumerationType.H + @">[-]|[‐-―])";

            ArabicNumberWithDot = @"(?<" + EnumerationType.AND + @">" + ArabicNumber + @"[.])";
            ArabicNumberWithRoundBracket = @"(?<" + EnumerationType.ANRB + @">" + ArabicNumber + @"[)])";
            ArabicNumberWithTwoRoundBrackets = @"(?<" + EnumerationType.AN2RB + @">[(]" + ArabicNumber + @"[)])";
            RomanNumberWithDot = @"(?<" + EnumerationType.RND + @">" + RomanNumber + @"[.])";
            RomanNumberWithRoundBracket = @"(?<" + EnumerationType.RNRB + @">" + RomanNumber + @"[)])";
            RomanNumberWithTwoRoundBrackets = @"(?<" + EnumerationType.RN2RB + @">[(]" + RomanNumber + @"[)])";
            SmallRomanNumberWithDot = @"(?<" + EnumerationType.SRND + @">" + SmallRomanNumber + @"[.])";
            SmallRomanNumberWithRoundBracket = @"(?<" + EnumerationType.SRNRB + @">" + SmallRomanNumber + @"[)])";
            SmallRomanNumberWithTwoRoundBrackets = @"(?<" + EnumerationType.SRN2RB + @">[(]" + SmallRomanNumber + @"[)])";
            UpperCaseAlphaWithDot = @"(?<" + EnumerationType.UD + @">" + UpperCaseAlpha + @"[.])";
            UpperCaseAlphaWithRoundBracket = @"(?<" + EnumerationType.URB + @">" + UpperCaseAlpha + @"[)])";
            UpperCaseAlphaWithTwoRoundBrackets = @"(?<" + EnumerationType.U2RB + @">[(]" + UpperCaseAlpha + @"[)])";
            LowerCaseAlphaWithDot = @"(?<" + EnumerationType.LD + @">" + LowerCaseAlpha + @"[.])";
            LowerCaseAlphaWithRoundBracket = @"(?<" + EnumerationType.LRB + @">" + LowerCaseAlpha + @"[)])";
            LowerCaseAlphaWithTwoRoundBrackets = @"(?<" + EnumerationType.L2RB + @">[(]" + LowerCaseAlpha + @"[)])";

            // Order of alternatives matters: .NET takes the first alternative that matches, and
            // the group End takes the rest of the text in any case. Arabic numbers come before
            // roman numerals, and the single-letter patterns follow them, so a letter such as "C."
            // is tried as a roman numeral before the letter pattern.
            TopLevelLeftmostEntry = @"^(?<Left>" + ArabicNumberWithDot + @"|" + ArabicNumberWithTwoRoundBrackets + @"|" + ArabicNumberWithRoundBracket + @"|" +
                                    RomanNumberWithDot + @"|" + RomanNumberWithTwoRoundBrackets + @"|" + RomanNumberWithRoundBracket + @"|" +
                                    SmallRomanNumberWithDot + @"|" + SmallRomanNumberWithTwoRoundBrackets + @"|" + SmallRomanNumberWithRoundBracket + @"|" +
                                    UpperCaseAlphaWithDot + @"|" + UpperCaseAlphaWithTwoRoundBrackets + @"|" + UpperCaseAlphaWithRoundBracket + @"|" +
                                    LowerCaseAlphaWithDot + @"|" + LowerCaseAlphaWithTwoRoundBrackets + @"|" + LowerCaseAlphaWithRoundBracket + @"|" +
                                    Bullet + @"|" + MiddlePoint + @"|" + TriangularBullet + @"|" + GreaterThan + @"|" + Hyphen +
                                    @")(?<End>.*)";
            // Inner levels admit only arabic, small roman and lowercase forms, and a bare
            // ArabicNumber without a delimiter. Because ArabicNumberWithDot comes first, "1." is
            // matched as AND rather than AN.
            InnerLevelLeftmostEntry = @"^(?<Left>" + ArabicNumberWithDot + @"|" + ArabicNumber + @"|" +
                                    SmallRomanNumberWithDot + @"|" + SmallRomanNumberWithTwoRoundBrackets + @"|" + SmallRomanNumberWithRoundBracket + @"|" +
                                    LowerCaseAlphaWithDot + @"|" + LowerCaseAlphaWithTwoRoundBrackets + @"|" + LowerCaseAlphaWithRoundBracket +
                                    @")(?<End>.*)";

            // Two-letter subtractive pairs are listed before their single letters, so "IX" is
            // taken as 9 before "I" and "X" are counted. The loop relies on the dictionary being
            // enumerated in insertion order.
            RomanNumbers = new Dictionary<string, int>() { { "CM", 900 }, { "M", 1000 }, { "CD", 400 }, { "D", 500 }, { "XC", 90 }, { "C", 100 }, { "XL", 40 }, { "L", 50 }, { "IX", 9 }, { "X", 10 }, { "IV", 4 }, { "V", 5 }, { "I", 1 } };
            SmallRomanNumbers = new Dictionary<string, int>() { { "cm", 900 }, { "m", 1000 }, { "cd", 400 }, { "d", 500 }, { "xc", 90 }, { "c", 100 }, { "xl", 40 }, { "l", 50 }, { "ix", 9 }, { "x", 10 }, { "iv", 4 }, { "v", 5 }, { "i", 1 } };
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException for non-digit text.
        /// </summary>
        private static int ArabicNumberStringToNumber(string text)
        {
            int result = Convert.ToInt32(text);
            return result;
        }

        /// <summary>
        /// Takes away each symbol, in dictionary order, wherever it occurs, and sums its value:
        /// "XIV" takes away "IV" (4), then "X" (10), giving 14. Position is not checked, so "IIX"
        /// also gives 10.
        /// </summary>
        private static int RomanNumberStringToNumber(string text)
        {
            int result = 0;

            string workText = text;
            foreach (KeyValuePair<string, int> pair in RomanNumbers)
            {
                int index = 0;
                do
                {
                    index = workText.IndexOf(pair.Key);
                    if (index != -1)
                    {
                        result += pair.Value;

                        string left = "";
                        string end = "";
                        if (index > 0)
                        {
                            left = workText.Substring(0, index);
                        }
                        if ((index + pair.Key.Length) < workText.Length)
                        {
                            end = workText.Substring(index + pair.Key.Length);
                        }
                        // Joining the two sides lets characters that were apart become adjacent,
                        // and a later search can match across the gap.
                        workText = left + end;
                    }
                }
                while (index != -1 && workText.Length != 0);

                // Stops early once every character has been used.
                if (workText.Length == 0)
                {
                    break;
                }
            }

            // A result of zero means no symbol matched. Text with leftover characters that are not
            // symbols still returns the partial sum.
            if (result == 0)
            {
                throw new FormatException();
            }

            return result;
        }

        /// <summary>
        /// Same algorithm as RomanNumberStringToNumber, using the lowercase symbols: "xiv" gives
        /// 14.
        /// </summary>
        private static int SmallRomanNumberStringToNumber(string text)
        {
            int result = 0;

            string workText = text;
            foreach (KeyValuePair<string, int> pair in SmallRomanNumbers)
            {
                int index = 0;
                do
                {
                    index = workText.IndexOf(pair.Key);
                    if (index != -1)
                    {
                        result += pair.Value;

                        string left = "";
                        string end = "";
                        if (index > 0)
                        {
                            left = workText.Substring(0, index);
                        }
                        if ((index + pair.Key.Length) < workText.Length)
                        {
                            end = workText.Substring(index + pair.Key.Length);
                        }
                        workText = left + end;
                    }
                }
                while (index != -1 && workText.Length != 0);

                if (workText.Length == 0)
                {
                    break;
                }
            }

            if (result == 0)
            {
                throw new FormatException();
            }

            return result;
        }

        private static int LowerCaseAlphaToNumber(char letter)
        {
            if (letter < 'a' || letter > 'z')
            {
                throw new FormatException();
            }

            // 'a' gives 1 and 'z' gives 26.
            int result = letter - 'a' + 1; //ASCII table: 97
            return result;
        }

        private static int LowerCaseAlphaStringToNumber(string text)
        {
            // Convert.ToChar throws FormatException unless the text is exactly one character long.
            char letter = Convert.ToChar(text);
            int result = LowerCaseAlphaToNumber(letter);
            return result;
        }

        private static int UpperCaseAlphaToNumber(char letter)
        {
            if (letter < 'A' || letter > 'Z')
            {
                throw new FormatException();
            }

            // 'A' gives 1 and 'Z' gives 26.
            int result = letter - 'A' + 1; //ASCII table: 65
            return result;
        }

        private static int UpperCaseAlphaStringToNumber(string text)
        {
            char letter = Convert.ToChar(text);
            int result = UpperCaseAlphaToNumber(letter);
            return result;
        }
        #endregion Methods 
    }
}
