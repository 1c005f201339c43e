using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;

namespace EvroLia.CharacterSetTools
{
    using Dictionary_of_FontFamily_to_CharacterSet = Dictionary<FontFamily, CharacterSet>;

    /// <summary>
    /// Answers every query from one reference table of font families loaded once per process, so
    /// results never depend on what fonts are installed on this machine.
    /// </summary>
    public static class InstallationIndependentFontFamilyCharSetChecker
    {
        /// <summary>
        /// Set only after the file has been opened; the static constructor runs once, so this flag
        /// is never seen true on entry.
        /// </summary>
        private static bool _referenceFileLoaded = false;
        /// <summary>
        /// Keys are the font families in the reference table and values the characters each family
        /// can display; every query returns "unsupported" for a family that is not a key.
        /// </summary>
        private static Dictionary_of_FontFamily_to_CharacterSet _fontFamilyCharSetDictionary;

        #region Static constructor
        /// <summary>
        /// Static constructor for class InstallationIndependentFontFamilyCharSetChecker.  
        /// The character set files are read the first time the class is referenced.
        /// </summary>
        static InstallationIndependentFontFamilyCharSetChecker()
        {
            // Any exception here, including the FileNotFoundException below, surfaces as a
            // TypeInitializationException, and every later use of the class throws again.
            if (!_referenceFileLoaded)
            {
                // Find the binary character set file.
                string resourceFileName = GetFontFamilyCharSetFile();
                // GetFontFamilyCharSetFile returns null only when none of its candidate paths
                // exists.
                if (resourceFileName != null)
                {
                    // The stream is not wrapped in using, so if Deserialize throws, the file
                    // handle stays open until the stream is finalized.
                    FileStream resourceFile =
                        new FileStream(resourceFileName, FileMode.Open, FileAccess.Read);
                    _referenceFileLoaded = true;

                    // Deserialize it.
                    BinaryFormatter bFormater = new BinaryFormatter();
                    // The stream is freshly opened, so position 0 is already its start;
                    // deserialization reads the whole file as one serialized Dictionary of
                    // FontFamily to CharacterSet.
                    resourceFile.Position = 0;
                    // The cast requires the file to hold exactly this dictionary type; a file
                    // serialized from another type fails here with InvalidCastException.
                    _fontFamilyCharSetDictionary = (Dictionary_of_FontFamily_to_CharacterSet)bFormater.Deserialize(resourceFile);
                    resourceFile.Close();
                }
                else
                {
                    // There's a problem - we can't find the character set file.
                    throw new FileNotFoundException("FontCharSet file missing.");
                }
            }

            // We don't run this code if the character set file has been found,
            // because we didn't make a new Dictionary above to reference.

            if (_fontFamilyCharSetDictionary == null)
            {
                // Reached only if Deserialize returned null, which keeps later ContainsKey calls
                // from throwing on a null dictionary.
                _fontFamilyCharSetDictionary = new Dictionary_of_FontFamily_to_CharacterSet();
            }
        }
        #endregion

        #region Check the specified character existence and count

        /// <summary>
        /// Takes a given character, a font family, and determines whether or not the font
        /// family supports the given character.
        /// </summary>
        /// <param name="character"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool SupportsCharacter(char character, FontFamily family)
        {
            bool isSupported = true;

            // A family missing from the table counts as not supporting any character.
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                if (!charSet_of_a_FontFamilyStyle.Contains(character))
                {
                    isSupported = false;
                }
            }
            else
            {
                isSupported = false;
            }

            return isSupported;
        }

        /// <summary>
        /// Takes a character set and a fontFamily, and determines whether or not the fontFamily supports
        /// all of the characters in the character set.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool SupportsCharSet(List<char> givenCharSet, FontFamily family)
        {
            // An empty list with a known family returns true, because there is nothing to reject.
            bool isSupported = true;

            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet)
                {
                    if (!charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        isSupported = false;
                        break;
                    }
                }
            }
            else
            {
                isSupported = false;
            }

            return isSupported;
        }

        /// <summary>
        /// Takes a character set and a FontFamily, and determines whether or not the
        /// FontFamily supports all of the characters in the character set.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool SupportsCharSet(CharacterSet givenCharSet, FontFamily family)
        {
            bool isSupported = true;

            // An empty CharacterSet with a known family returns true; an unknown family returns
            // false even for an empty set.
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet.CharSetIterator())
                {
                    if (!charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        isSupported = false;
                        break;
                    }
                }
            }
            else
            {
                isSupported = false;
            }

            return isSupported;
        }

        /// <summary>
        /// Takes a given word and a FontFamily, and determines whether or not the
        /// FontFamily supports all of the characters in the given word.
        /// </summary>
        /// <param name="word"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static bool SupportsWord(Word word, FontFamily family)
        {
            bool isSupported = true;

            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (CharacterProposal cp in word.Symbols)
                {
                    // Total-reject proposals are skipped, so they never disqualify a font; a word
                    // made only of rejects is supported by every family in the table.
                    if (!cp.IsTotalReject() && !charSet_of_a_FontFamilyStyle.Contains(cp.Code))
                    {
                        isSupported = false;
                        break;
                    }
                }
            }
            else
            {
                isSupported = false;
            }

            return isSupported;
        }
        #endregion

        #region Return the fraction of the given character set that this FontFamily supports
        /// <summary>
        /// Takes a List<char> of characters and a font family, and returns the fraction
        /// of the List<char> of chars supported by the FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static float GetFractionOfSupportedCharacters(List<char> givenCharSet, FontFamily family)
        {
            // An empty list with a known family gives 0/0, which in float is NaN, not 0.
            int totalCharCount = givenCharSet.Count;
            int supportedCharCount = 0;
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet)
                {
                    if (charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        supportedCharCount++;
                    }
                }
                // Duplicates in the list are counted each time, so ['a','a','b'] with only 'a'
                // supported gives 2/3 = 0.667.
                return (float)supportedCharCount / totalCharCount;
            }
            // An unknown family gives 0 even for an empty input, where a known family gives NaN.
            return 0f;
        }

        /// <summary>
        /// Takes a CharacterSet of characters and a FontFamily, and returns the fraction of the
        /// CharacterSet of chars supported by the FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static float GetFractionOfSupportedCharacters(CharacterSet givenCharSet, FontFamily family)
        {
            int totalCharCount = givenCharSet.Count;
            int supportedCharCount = 0;
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet.CharSetIterator())
                {
                    if (charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        supportedCharCount++;
                    }
                }
                return (float)supportedCharCount / totalCharCount;
            }
            return 0f;
        }

        /// <summary>
        /// Takes a given Word of characters and a given FontFamily, and returns the fraction of
        /// characters in the Word supported by the FontFamily.
        /// </summary>
        /// <param name="word"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static float GetFractionOfSupportedCharacters(Word word, FontFamily family)
        {
            // Unlike SupportsWord, total-reject proposals are counted here in both the numerator
            // and the denominator.
            int totalCharCount = word.Symbols.Count;
            int supportedCharCount = 0;
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (CharacterProposal cp in word.Symbols)
                {
                    if (charSet_of_a_FontFamilyStyle.Contains(cp.Code))
                    {
                        supportedCharCount++;
                    }
                }
                return (float)supportedCharCount / totalCharCount;
            }
            return 0f;
        }


        #endregion

        #region Return the subset of the given character set that this FontFamily supports
        /// <summary>
        /// Takes a List<char> of characters and a FontFamily, and returns the supported subset
        /// of the List<char> of chars by this FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static List<char> GetSupportedSubset(List<char> givenCharSet, FontFamily family)
        {
            List<char> supportedCharList = new List<char>();
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet)
                {
                    if (charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        // Input order and duplicates are kept, so the result can contain the same
                        // character twice.
                        supportedCharList.Add(c);
                    }
                }
            }
            return supportedCharList;
        }

        /// <summary>
        /// Takes a CharacterSet of characters and a FontFamily, and returns the supported subset
        /// of the CharacterSet of chars by the FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="familyStyle"></param>
        /// <returns></returns>
        // This is used to get the chars completely supported by the Familystyle -- 
        // the returned set can be examined to see if it is empty or not.
        // If it is not empty, but not equal to the givenCharSet, then only a subset
        // is supported by the familystyle.
        public static CharacterSet GetSupportedSubset(CharacterSet givenCharSet, FontFamily familyStyle)
        {
            // A family that is not in the table returns this empty set, the same result as a
            // family that supports none of the characters.
            CharacterSet supportedCharSet = new CharacterSet(true);   // empty character set
            if (_fontFamilyCharSetDictionary.ContainsKey(familyStyle))
            {
                CharacterSet charSetFamilyStyle = _fontFamilyCharSetDictionary[familyStyle];
                foreach (char c in givenCharSet.CharSetIterator())
                {
                    if (charSetFamilyStyle.Contains(c))
                    {
                        supportedCharSet.Add(c);
                    }
                }
            }
            return supportedCharSet;
        }

        /// <summary>
        /// Takes a given Word and a FontFamily, and returns the supported subset
        /// of the characters in the word by the FontFamily.
        /// </summary>
        /// <param name="word"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        // This is used to get the chars completely supported by the Family-- 
        // the returned set can be examined to see if it is empty or not.
        // If it is not empty, but not equal to the givenCharSet, then only a subset
        // is supported by the Family.
        public static CharacterSet GetSupportedSubset(Word word, FontFamily family)
        {
            CharacterSet supportedCharSet = new CharacterSet(true);   // empty character set
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSetFamily = _fontFamilyCharSetDictionary[family];
                foreach (CharacterProposal cp in word.Symbols)
                {
                    // Total rejects are not filtered here, so a reject's Code is tested and added
                    // like any other character.
                    if (charSetFamily.Contains(cp.Code))
                    {
                        supportedCharSet.Add(cp.Code);
                    }
                }
            }
            return supportedCharSet;
        }
        #endregion

        #region Return the the subset of the given character set that this family does NOT support
        /// <summary>
        /// Takes a List<char> of characters and a FontFamily family style, and returns the subset
        /// of the List<char> of chars NOT supported by the FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static List<char> GetUnsupportedSubset(List<char> givenCharSet, FontFamily family)
        {
            List<char> unsupportedChar = new List<char>();
            // A family missing from the table supports nothing, so every given character is
            // returned as unsupported.
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet)
                {
                    if (!charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        unsupportedChar.Add(c);
                    }
                }
            }
            else
            {
                unsupportedChar.AddRange(givenCharSet);
            }
            return unsupportedChar;
        }

        /// <summary>
        /// Takes a CharacterSet of characters, and returns the subset of CharacterSet of chars NOT
        /// supported by the FontFamily.
        /// </summary>
        /// <param name="givenCharSet"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static CharacterSet GetUnsupportedSubset(CharacterSet givenCharSet, FontFamily family)
        {
            CharacterSet unsupportedChars = new CharacterSet(true);    // empty character set
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSet_of_a_FontFamilyStyle = _fontFamilyCharSetDictionary[family];
                foreach (char c in givenCharSet.CharSetIterator())
                {
                    if (!charSet_of_a_FontFamilyStyle.Contains(c))
                    {
                        unsupportedChars.Add(c);
                    }
                }
            }
            else
            {
                unsupportedChars.ExtendWith(givenCharSet);
            }
            return unsupportedChars;
        }

        /// <summary>
        /// Takes a given Word and a FontFamily, and returns the subset
        /// of the characters NOT supported by the FontFamily.
        /// </summary>
        /// <param name="word"></param>
        /// <param name="family"></param>
        /// <returns></returns>
        public static CharacterSet GetUnsupportedSubset(Word word, FontFamily family)
        {
            // As in the other GetUnsupportedSubset overloads, a family missing from the table
            // supports nothing, so every character of the word is returned as unsupported.
            CharacterSet unsupportedChars = new CharacterSet(true);    // empty character set
            if (_fontFamilyCharSetDictionary.ContainsKey(family))
            {
                CharacterSet charSetFamily = _fontFamilyCharSetDictionary[family];
                foreach (CharacterProposal cp in word.Symbols)
                {
                    if (!charSetFamily.Contains(cp.Code))
                    {
                        unsupportedChars.Add(cp.Code);
                    }
                }
            }
            else
            {
                foreach (CharacterProposal cp in word.Symbols)
                {
                    unsupportedChars.Add(cp.Code);
                }
            }
            return unsupportedChars;
        }
        #endregion


        #region Search all font families until the first FontFamily that supports the given character is found.
        /// <summary>
        /// Takes a given char, and returns a FontFamily that maps to the given char.
        /// If no such font family exists, the method returns FontFamily.Unknown.
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        public static FontFamily FindFirstFontFromDictionarySupportingGivenCharacter(char character, List<Language> languages, bool pitch = false)
        {
         
            FontFamily goodFamilyStyle = FontFamily.Unknown;
            bool foundFamily = false;
            List<FontFamily> fontList = new List<FontFamily>();

            // Preferred fonts for the languages are tried first, in the order GetFavoriteFontsFor
            // returns them, so a favourite wins over any other family in the table.
            fontList = LanguageData.GetFavoriteFontsFor(languages, pitch: pitch);
            foreach (FontFamily family in fontList)
            {

                // A favourite font that is not in the table never matches, because
                // SupportsCharacter returns false for unknown families.
                if (SupportsCharacter(character, family))
                {
                    goodFamilyStyle = family;
                    foundFamily = true;
                    break;
                }
            }

            if (!foundFamily)
            {
                // The fallback order is the dictionary's key enumeration order, which Dictionary
                // does not guarantee; the font picked here may not be stable.
                foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
                {
                    foundFamily = SupportsCharacter(character, familyStyle);
                    if (foundFamily)
                    {
                        goodFamilyStyle = familyStyle;
                        break;
                    }
                }
            }
            // When no family matches, FontFamily.Unknown is returned, not null.
            return goodFamilyStyle;
        }

        /// <summary>
        /// Takes a List char, and returns the first FontFamily that maps to the entire List<char>.
        /// If no such font family exists, the method returns FontFamily.Unknown.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public static FontFamily FindFirstFontFromDictionarySupportingGivenCharSet(List<char> charSet, List<Language> languages, bool pitch = false)
        {
            FontFamily goodFamilyStyle = FontFamily.Unknown;
            bool foundFamily = false;
            List<FontFamily> fontList = new List<FontFamily>();

            fontList = LanguageData.GetFavoriteFontsFor(languages, pitch: pitch);
            foreach (FontFamily family in fontList)
            {

                // An empty list matches the first favourite font that is in the table.
                if (SupportsCharSet(charSet, family))
                {
                    goodFamilyStyle = family;
                    foundFamily = true;
                    break;
                }
            }

            if (!foundFamily)
            {
                foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
                {
                    foundFamily = SupportsCharSet(charSet, familyStyle);
                    if (foundFamily)
                    {
                        goodFamilyStyle = familyStyle;
                        break;
                    }
                }
            }
            return goodFamilyStyle;

        }

        /// <summary>
        /// Takes a CharacterSet, and returns the first FontFamily that supports the
        /// entire CharacterSet.
        /// If no such FontFamily exists, the method returns FontFamily.Unknown.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public static FontFamily FindFirstFontFromDictionarySupportingGivenCharSet(CharacterSet charSet, List<Language> languages, bool pitch = false)
        {
            FontFamily goodFamically = FontFamily.Unknown;
            bool foundFamily = false;
            List<FontFamily> fontList = new List<FontFamily>();

            fontList = LanguageData.GetFavoriteFontsFor(languages, pitch: pitch);
            foreach (FontFamily family in fontList)
            {

                if (SupportsCharSet(charSet, family))
                {
                    goodFamically = family;
                    foundFamily = true;
                    break;
                }
            }

            if (!foundFamily)
            {
                foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
                {
                    foundFamily = SupportsCharSet(charSet, familyStyle);
                    if (foundFamily)
                    {
                        goodFamically = familyStyle;
                        break;
                    }
                }
            }
            return goodFamically;

        }

        /// <summary>
        /// Takes a Word, and returns the first FontFamily that supports the
        /// entire word.
        /// If no such FontFamily exists, the method returns FontFamily.Unknown.
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static FontFamily FindFirstFontFromDictionarySupportingGivenWord(Word word, List<Language> languages, bool pitch = false)
        {
            FontFamily goodFamilyStyle = FontFamily.Unknown;
            bool foundFamily = false;
            List<FontFamily> fontList = new List<FontFamily>();

            fontList = LanguageData.GetFavoriteFontsFor(languages, pitch: pitch);
            foreach (FontFamily family in fontList)
            {

                // SupportsWord ignores total rejects, so a word made only of rejects matches the
                // first favourite font that is in the table.
                if (SupportsWord(word, family))
                {
                    goodFamilyStyle = family;
                    foundFamily = true;
                    break;
                }
            }

            if (!foundFamily)
            {
                foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
                {
                    foundFamily = SupportsWord(word, familyStyle);
                    if (foundFamily)
                    {
                        goodFamilyStyle = familyStyle;
                        break;
                    }
                }
            }
            return goodFamilyStyle;

        }
        #endregion

        #region Step through all Familystyles in dictionary, return all family types that support the specified charList
        /// <summary>
        /// Takes a List<char>.  
        /// Returns all FamilyStyles from _fontFamilyCharSetDictionary that support the entire specified List<char>.
        /// Returns a List<FontFamily> of zero length if no FamilyStyle found that can handle given List<char>.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public static List<FontFamily> FindAllFontsFromDictionarySupportingGivenCharSet(List<char> charSet)
        {
            List<FontFamily> listOfAllFamilyStylesSupportingGivenCharList = new List<FontFamily>();
            bool foundFamily;
            // Results follow the dictionary's enumeration order; an empty list matches every
            // family in the table.
            foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
            {
                foundFamily = SupportsCharSet(charSet, familyStyle);
                if (foundFamily)
                {
                    listOfAllFamilyStylesSupportingGivenCharList.Add(familyStyle);
                }
            }
            return listOfAllFamilyStylesSupportingGivenCharList;
        }

        /// <summary>
        /// Takes a CharacterSet of characters. Returns all FamilyStyles from
        /// _fontFamilyCharSetDictionary that support all of the specified 
        /// CharacterSet of characters.  Returns a List<FontFamily> of zero length
        /// if no FamilyStyle found that supports the given CharacterSet of characters.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public static List<FontFamily> FindAllFontsFromDictionarySupportingGivenCharSet(CharacterSet charSet)
        {
            List<FontFamily> listOfAllFamilyStylesSupportingGivenCharList = new List<FontFamily>();
            bool foundFamily;
            foreach (FontFamily familyStyle in _fontFamilyCharSetDictionary.Keys)
            {
                foundFamily = SupportsCharSet(charSet, familyStyle);
                if (foundFamily)
                {
                    listOfAllFamilyStylesSupportingGivenCharList.Add(familyStyle);
                }
            }
            return listOfAllFamilyStylesSupportingGivenCharList;
        }

        /// <summary>
        /// Takes a given Word. Returns all FamilyStyles from
        /// _fontFamilyCharSetDictionary that support all of the specified 
        /// CharacterSet of characters in the Word. Returns a List<FontFamily> 
        /// of zero length if no FamilyStyle found that supports the given CharacterSet of characters.
        /// </summary>
        /// <param name="word"></param>
        /// <returns></returns>
        public static List<FontFamily> FindAllFontsFromDictionarySupportingGivenWord(Word word)
        {
            List<FontFamily> listOfAllFamilyFamilyStylesSupportingGivenWord = new List<FontFamily>();
            bool foundFamily;
            foreach (FontFamily family in _fontFamilyCharSetDictionary.Keys)
            {
                // Total rejects are ignored here as in SupportsWord.
                foundFamily = SupportsWord(word, family);
                if (foundFamily)
                {
                    listOfAllFamilyFamilyStylesSupportingGivenWord.Add(family);
                }
            }
            return listOfAllFamilyFamilyStylesSupportingGivenWord;
        }
        #endregion

        #region GetFontFamilyCharSetFile helper
        /// <summary>
        /// Finds the FontFamily character set file.  It looks in several locations,
        /// in case the software is running in a Visual Studio environment, from its
        /// installation folder, or from a source tree given by an environment
        /// variable
        /// </summary>
        /// <returns>Path to the charset file.</returns>
        private static string GetFontFamilyCharSetFile()
        {
            // Various places the file could be.  It could be in
            // the same directory as we are, or in other places
            // if we are running in Visual Studio.
            string assemblyCurrentFolder = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string localFolder = System.IO.Path.GetDirectoryName(assemblyCurrentFolder);
            // The first path tried is a EvroLia subfolder next to the executing assembly, which is
            // the normal deployed layout.
            string resourceFolder = localFolder + "\\EvroLia\\FontFamilyCharSet.bin";
            if (File.Exists(resourceFolder)) return resourceFolder;

            // The second path walks three levels up from the assembly folder into the source tree.
            string resourceFolder2 = localFolder + "\\..\\..\\..\\pkg\\RSP_EVROLIA\\cs_src\\EvroLia\\Base\\CharacterSetTools\\EvroLia.CharacterSetTools\\FontFamilyCharSet.bin";
            if (File.Exists(resourceFolder2)) return resourceFolder2;

            // If SRCDIR is not set, ExpandEnvironmentVariables leaves "%SRCDIR%" in the string
            // unchanged, so this path will simply not exist.
            string srcDir = System.Environment.ExpandEnvironmentVariables("%SRCDIR%");
            string resourceFolder3 = srcDir + "\\pkg\\RSP_EVROLIA\\cs_src\\EvroLia\\Base\\CharacterSetTools\\EvroLia.CharacterSetTools\\FontFamilyCharSet.bin";
            if (File.Exists(resourceFolder3)) return resourceFolder3;

            return null;
        }
        #endregion
    }
}
