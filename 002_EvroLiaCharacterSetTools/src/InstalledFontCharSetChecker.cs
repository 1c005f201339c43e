using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Dictionary_of_int_to_ushort = System.Collections.Generic.Dictionary<int, ushort>;

namespace EvroLia.CharacterSetTools
{
    /// <summary>
    /// Answers queries against one font file through WPF's GlyphTypeface cmap, unlike the static
    /// checker, which uses the prebuilt table.
    /// </summary>
    public class InstalledFontCharSetChecker
    {
        private Uri _fontUri;
        private GlyphTypeface _glyphTypeface;

        /// <summary>
        /// A class used to determine what subset of Unicode is supported by a specific "installed" font.
        /// This uses the font file uri (i.e., the file path to the font), which you would get for instance from the
        /// fontFamily.Source property of a font family.
        /// </summary>
        /// <param name="fontUri"></param>
        public InstalledFontCharSetChecker(Uri fontUri)
        {
            _fontUri = fontUri;
            // The font file is read here, so a bad or missing URI fails in the constructor, not in
            // the query methods.
            _glyphTypeface = new GlyphTypeface(fontUri, StyleSimulations.None);
        }

        /// <summary>
        /// Takes a List<char> of characters.  Returns true if all characters in the given List<char> are
        /// supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public bool SupportsCharSet(List<char> charSet)
        {
            bool isSupported = true;
            foreach (char c in charSet)
            {
                // CharacterToGlyphMap is keyed by code point; a char is one UTF-16 unit, so a
                // surrogate half is looked up on its own and usually is not found.
                if (!_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    isSupported = false;
                    break;
                }
            }
            return isSupported;
        }

        /// <summary>
        /// Takes a List<char> of characters.  Returns the fraction of the given List<char> supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public float GetFractionOfSupportedCharacters(List<char> charSet)
        {
            // An empty list gives 0/0, which in float is NaN.
            int totalCharCount = charSet.Count;
            int supportedCharCount = 0;
            foreach (char c in charSet)
            {
                if (_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    supportedCharCount++;
                }
            }
            // Duplicates count each time, so ['x','x','y'] with only 'x' mapped gives 2/3 = 0.667.
            return (float)supportedCharCount / totalCharCount;
        }

        /// <summary>
        /// Takes a List<char> of characters.  Returns the subset of characters from the given List<char> that
        /// is supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public List<char> GetSupportedSubset(List<char> charSet)
        {
            List<char> supportedCharList = new List<char>();
            foreach (char c in charSet)
            {
                if (_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    supportedCharList.Add(c);
                }
            }
            return supportedCharList;
        }

        /// <summary>
        /// Takes a List<char> of characters.  Returns the subset of characters from the given List<char> that
        /// is NOT supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public List<char> GetUnsupportedSubset(List<char> charSet)
        {
            List<char> unsupportedChar = new List<char>();
            foreach (char c in charSet)
            {
                if (!_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    unsupportedChar.Add(c);
                }
            }
            return unsupportedChar;
        }

        // The following methods are the same as the methods above
        // except that they take a CharacterSet instead of a List<char>

        /// <summary>
        /// Takes a given CharacterSet of characters, and returns true if all characters in the 
        /// given CharacterSet are supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public bool SupportsCharSet(CharacterSet charSet)
        {
            bool isSupported = true;
            foreach (char c in charSet.CharSetIterator())
            {
                if (!_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    isSupported = false;
                    break;
                }
            }
            return isSupported;
        }

        /// <summary>
        /// Takes a CharacterSet of characters.  Returns the fraction of the given CharacterSet of characters supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public float GetFractionOfSupportedCharacters(CharacterSet charSet)
        {
            // An empty CharacterSet gives NaN; this also assumes Count matches the number of items
            // CharSetIterator yields.
            int totalCharCount = charSet.Count;
            int supportedCharCount = 0;
            foreach (char c in charSet.CharSetIterator())
            {
                if (_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    supportedCharCount++;
                }
            }
            return (float)supportedCharCount / totalCharCount;
        }

        /// <summary>
        /// Takes a CharacterSet of characters.  Returns the subset
        /// of characters from the given CharacterSet that
        /// is supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public List<char> GetSupportedSubset(CharacterSet charSet)
        {
            List<char> supportedCharList = new List<char>();
            foreach (char c in charSet.CharSetIterator())
            {
                if (_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    supportedCharList.Add(c);
                }
            }
            return supportedCharList;
        }

        /// <summary>
        /// Takes a CharacterSet of characters.  Returns the subset of
        /// characters from the given CharacterSet that
        /// is NOT supported by the font.
        /// </summary>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public List<char> GetUnsupportedSubset(CharacterSet charSet)
        {
            List<char> unsupportedChar = new List<char>();
            foreach (char c in charSet.CharSetIterator())
            {
                if (!_glyphTypeface.CharacterToGlyphMap.ContainsKey((int)c))
                {
                    unsupportedChar.Add(c);
                }
            }
            return unsupportedChar;
        }
    }
}
