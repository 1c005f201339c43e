/*
 * Chooses preferred font families for a language or a set of languages, with separate tables for
 * fixed-pitch and proportional requests. Languages missing from a table fall back to Monospaced or
 * Serif. The list overloads merge per-language results without duplicates, and WithAsian reports
 * whether any CJK language is present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.DocumentObjects;

namespace EvroLia.CharacterSetTools
{
    public static class LanguageData
    {
        /// <summary>
        /// Fixed-pitch preferences; only six languages have entries, each with one family.
        /// </summary>
        private static Dictionary<Language, List<FontFamily>> _favoritePitchFonts
            = new Dictionary<Language, List<FontFamily>>
        {
            {Language.ChineseSimplified, new List<FontFamily>{FontFamily.SourceHanSansCN}},
            {Language.ChineseTraditional, new List<FontFamily>{FontFamily.SourceHanSansTW}},
            {Language.ChineseTraditionalHK, new List<FontFamily>{FontFamily.SourceHanSansTW}},
            {Language.Japanese, new List<FontFamily>{FontFamily.SourceHanSansJP}},
            {Language.Korean, new List<FontFamily>{FontFamily.SourceHanSansK}},
            {Language.Greek, new List<FontFamily>{FontFamily.Ubuntu}},
        };

        /// <summary>
        /// Proportional preferences; the entries currently match the fixed-pitch table.
        /// </summary>
        private static Dictionary<Language, List<FontFamily>> _favoriteProportionalFonts
            = new Dictionary<Language, List<FontFamily>>
        {
            {Language.ChineseSimplified, new List<FontFamily>{FontFamily.SourceHanSansCN}},
            {Language.ChineseTraditional, new List<FontFamily>{FontFamily.SourceHanSansTW}},
            {Language.ChineseTraditionalHK, new List<FontFamily>{FontFamily.SourceHanSansTW}},
            {Language.Japanese, new List<FontFamily>{FontFamily.SourceHanSansJP}},
            {Language.Korean, new List<FontFamily>{FontFamily.SourceHanSansK}},
            {Language.Greek, new List<FontFamily>{FontFamily.Ubuntu}},
        };

        public static List<FontFamily> GetFavoriteFontsFor(Language language)
        {
            return GetFavoriteFontsFor(language, false);
        }

        /// <summary>
        /// For a mapped language, this returns the stored list itself, so a caller that changes it
        /// alters later answers. Otherwise it builds a new one-element list holding Monospaced when
        /// pitch is set, or Serif otherwise. The result is never empty.
        /// </summary>
        public static List<FontFamily> GetFavoriteFontsFor(Language language, Boolean pitch)
        {
            List<FontFamily> list = new List<FontFamily>();
            if (pitch)
            {
                if (_favoritePitchFonts.ContainsKey(language))
                {
                    list = _favoritePitchFonts[language];
                }
            }
            else if (_favoriteProportionalFonts.ContainsKey(language))
            {
                list = _favoriteProportionalFonts[language];
            }

            if (list.Count == 0)
            {
                FontFamily fontFamily = FontFamily.Unset;
                if (pitch)
                {
                    fontFamily = FontFamily.Monospaced;
                }
                else
                {
                    fontFamily = FontFamily.Serif;
                }
                list.Add(fontFamily);
            }

            return list;
        }

        public static List<FontFamily> GetFavoriteFontsFor(List<Language> languages)
        {
            return GetFavoriteFontsFor(languages, false);
        }

        /// <summary>
        /// Keeps the first-seen order and drops repeats: ChineseTraditional plus
        /// ChineseTraditionalHK gives one SourceHanSansTW. An unmapped language adds the fallback
        /// family, and an empty input list returns an empty list.
        /// </summary>
        public static List<FontFamily> GetFavoriteFontsFor(List<Language> languages, Boolean pitch)
        {
            List<FontFamily> list = new List<FontFamily>();
            List<FontFamily> fonts;
            foreach (Language language in languages)
            {
                fonts = GetFavoriteFontsFor(language, pitch);
                if (fonts.Count > 0)
                {
                    foreach (FontFamily font in fonts)
                    {
                        if (!list.Contains(font)) { list.Add(font); }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Stops at the first of the five CJK languages and returns false for an empty list; Greek
        /// does not count.
        /// </summary>
        public static Boolean WithAsian(List<Language> languages)
        {
            Boolean result = false;
            foreach (Language language in languages)
            {
                if (language == Language.ChineseSimplified
                    || language == Language.ChineseTraditional
                    || language == Language.Japanese
                    || language == Language.Korean
                    || language == Language.ChineseTraditionalHK)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
