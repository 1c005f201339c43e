/*
 * Maps each 16-bit character code to the supported font families, and the font files, that have a
 * glyph for it. The constructor turns each supported family into a case-insensitive prefix regex.
 * GetFontFamilyToFilesDictionary scans a folder for TrueType files and assigns each file to the
 * first family whose regex matches its en-US family name. GetCodeToFontFamiliesDictionary reruns
 * that scan, then tests every char from 0 to 0xFFFE against each assigned file's glyph map and
 * fills the two public dictionaries. Callers should read those dictionaries only after that second
 * method has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Globalization;
using System.IO;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;
using System.Text.RegularExpressions;
using FontFamily = EvroLia.DocumentObjects.FontFamily;


namespace EvroLia.CharacterSetTools
{
    public class CodeToFontListMapper
    {
        private Dictionary<FontFamily, Regex> _fontFamilyToRegExDictionary = new Dictionary<FontFamily, Regex>();
        private Dictionary<FontFamily, List<Uri>> _fontFamilyToFilesDictionary =
            new Dictionary<FontFamily, List<Uri>>();        


        /// <summary>
        /// Both public dictionaries are filled together, so a char that is a key in one is also a
        /// key in the other. For a given char, the family list holds each family once, while the
        /// file list gains one entry per matching file.
        /// </summary>
        public Dictionary<char, List<FontFamily>> CodeToFontFamiliesDictionary = new Dictionary<char, List<FontFamily>>();
        public Dictionary<char, List<Uri>> CodeToFilesDictionary = new Dictionary<char, List<Uri>>();

        public CodeToFontListMapper(List<FontFamily> supportedFontFamilies)
        { 
            Regex regEx;
            foreach (var item in supportedFontFamilies)
            {
                // The pattern is "^" plus the family's ToString, so it matches any name that
                // starts with that text: a family printing as "Arial" also matches "ArialNarrow".
                // IgnorePatternWhitespace drops spaces in the pattern, in line with the spaces
                // stripped from font names. A family listed twice makes Add throw
                // ArgumentException.
                regEx = new Regex("^" + item.ToString(), RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
                _fontFamilyToRegExDictionary.Add(item, regEx);
            }
        }

        public void GetFontFamilyToFilesDictionary(string directoryPath)
        {
            // The patterns have no dot, so they match any file name ending in ttf or ttc. Only the
            // given folder is searched, not its subfolders.
            string[] fFilePathsTtf = Directory.GetFiles(directoryPath, "*ttf");
            string[] fFilePathsTtc = Directory.GetFiles(directoryPath, "*ttc");

            int nTTFs = fFilePathsTtf.Length;
            int nTTCs = fFilePathsTtc.Length;

            int numFonts = nTTFs + nTTCs;
            // The merged array lists all ttf paths first, followed by the ttc paths.
            string[] fFilePaths = new string[numFonts];

            for (int i = 0; i < nTTFs; i++)
            {
                fFilePaths[i] = fFilePathsTtf[i];
            }

            for (int i = 0; i < nTTCs; i++)
            {
                fFilePaths[i + nTTFs] = fFilePathsTtc[i];
            }

            // Family names are looked up under en-US so the match does not depend on the machine's
            // culture. A font without an en-US name is skipped.
            CultureInfo enUsaCult = CultureInfo.CreateSpecificCulture("en-US");

            foreach (var filePath in fFilePaths)
            {
                Uri fFile = new Uri(filePath);
                GlyphTypeface glyphTypeface = new GlyphTypeface(fFile, StyleSimulations.None);
                string fontName;
                if (!glyphTypeface.FamilyNames.TryGetValue(enUsaCult, out fontName))
                {
                    continue;
                }
                // Spaces are removed before matching, so a font named "Times New Roman" is tested
                // as "TimesNewRoman".
                string canonicalFontName = fontName.Replace(" ", "");
                // The search stops at the first family, in the dictionary's enumeration order,
                // whose pattern matches. A file is therefore filed under at most one family, even
                // when several prefixes fit.
                foreach (FontFamily key in _fontFamilyToRegExDictionary.Keys)
                {
                    var match = _fontFamilyToRegExDictionary[key].Match(canonicalFontName);
                    if (match.Success)
                    {
                        if (_fontFamilyToFilesDictionary.ContainsKey(key))
                        {
                            _fontFamilyToFilesDictionary[key].Add(fFile);
                            break;
                        }
                        else
                        {
                            List<Uri> uris = new List<Uri>();
                            uris.Add(fFile);
                            _fontFamilyToFilesDictionary.Add(key, uris);
                            break;
                        }
                    }
                }

            }

        }

        public void GetCodeToFontFamiliesDictionary(string directoryPath)
        {
            // Only the family-to-file map is cleared before the rescan; the two public
            // dictionaries keep what they already hold and are added to.
            _fontFamilyToFilesDictionary.Clear();

            GetFontFamilyToFilesDictionary(directoryPath);
            // The full set, 0 to 0xFFFE, serves as the list of candidate codes, so each assigned
            // file costs about 65,535 glyph-map lookups.
            CharacterSet charSet = new CharacterSet(false);
            foreach (var fontFamily in _fontFamilyToFilesDictionary.Keys)
            {
                foreach (var uri in _fontFamilyToFilesDictionary[fontFamily])
                {
                    GlyphTypeface glyphTypeface = new GlyphTypeface(uri, StyleSimulations.None);
                    foreach (char character in charSet.CharSetIterator())
                    {
                        if (glyphTypeface.CharacterToGlyphMap.ContainsKey(character))
                        { 
                            if (CodeToFontFamiliesDictionary.ContainsKey(character))
                            {
                                if (!CodeToFontFamiliesDictionary[character].Contains(fontFamily))
                                {
                                    CodeToFontFamiliesDictionary[character].Add(fontFamily);
                                }
                                // A file of a family already listed for this char is still
                                // appended, which is why the file list can be longer than the
                                // family list for the same char.
                                CodeToFilesDictionary[character].Add(uri);
                            }
                            else
                            {
                                List<FontFamily> fontFamilies = new List<FontFamily>();
                                fontFamilies.Add(fontFamily);
                                CodeToFontFamiliesDictionary.Add(character, fontFamilies);
                                List<Uri> uris = new List<Uri>();
                                uris.Add(uri);
                                CodeToFilesDictionary.Add(character, uris);
                            }
                        }
                        
                    }
                }
            }
        }

        private Dictionary<FontFamily, Regex> GetFontFamilyRegExDictionary()
        {
            Regex regEx;
            foreach (var item in _fontFamilyToRegExDictionary.Keys)
            {
                regEx = new Regex("^" + item.ToString(), RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase);
                _fontFamilyToRegExDictionary.Add(item, regEx);
            }

            return _fontFamilyToRegExDictionary;
        }
    }
}
