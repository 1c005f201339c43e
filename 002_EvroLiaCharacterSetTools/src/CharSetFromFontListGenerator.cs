/*
 * Builds, for each requested font key, the set of 16-bit character codes that the font file behind
 * that key maps to a glyph. Both public overloads walk the key list and look each key up in the
 * caller's key-to-path dictionary. They turn the path into a Uri and read the file's
 * character-to-glyph map through WPF's GlyphTypeface. The two overloads differ only in whether
 * fonts are keyed by a UInt32 style value or by FontFamily.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using EvroLia.DocumentObjects;
using FontFamily = EvroLia.DocumentObjects.FontFamily;

namespace EvroLia.CharacterSetTools
{
    public class CharSetFromFontListGenerator
    {
        /// <summary>
        /// Each key must appear once in the list and have a path: a key missing from fontReferences
        /// makes the dictionary indexer throw KeyNotFoundException, and a key listed twice makes
        /// Add throw ArgumentException.
        /// </summary>
        public Dictionary<UInt32, CharacterSet> GenerateCharacterSets(List<UInt32> fontFamilyStyles, Dictionary<UInt32, string> fontReferences)
        {
            Dictionary<UInt32, CharacterSet> resultDict = new Dictionary<uint, CharacterSet>();            
            CharacterSet resultSet;
            foreach (var fontFamilyStyle in fontFamilyStyles)
            {
                resultSet = this.GenerateCharacterSet(fontFamilyStyle, fontReferences);
                resultDict.Add(fontFamilyStyle, resultSet);
            }
            return resultDict;
        }

        /// <summary>
        /// Same flow as the UInt32 overload, with FontFamily as both the list element and the key
        /// of the path and result dictionaries.
        /// </summary>
        public Dictionary<FontFamily, CharacterSet> GenerateCharacterSets(List<FontFamily> fontFamilies, Dictionary<FontFamily, string> fontReferences)
        {
            Dictionary<FontFamily, CharacterSet> resultDict = new Dictionary<FontFamily, CharacterSet>();
            CharacterSet resultSet;
            foreach (var fontFamily in fontFamilies)
            {
                resultSet = this.GenerateCharacterSet(fontFamily, fontReferences);
                resultDict.Add(fontFamily, resultSet);
            }
            return resultDict;
        }

        /// <summary>
        /// The path must form an absolute Uri, such as a full file path, or the Uri constructor
        /// throws before the font is opened.
        /// </summary>
        private CharacterSet GenerateCharacterSet(Uri fontUri)
        {
            CharacterSet resultSet = new CharacterSet(true);

            GlyphTypeface  glyphTypeface = new GlyphTypeface(fontUri, StyleSimulations.None);
            char character;
            foreach (int codec in glyphTypeface.CharacterToGlyphMap.Keys)
            {
                // The cast keeps only the low 16 bits, so a code above the Basic Multilingual
                // Plane would land on an unrelated char; such codes are skipped.
                if (codec > 0xFFFF)
                {
                    continue;
                }
                character = (char)codec;
                resultSet.Add(character);
            }

            return resultSet;
        }

        private CharacterSet GenerateCharacterSet(UInt32 fontFamilyStyle, Dictionary<UInt32, string> fontReferences)
        {
            CharacterSet resultSet = new CharacterSet(true);

            Uri fontUri = new Uri(fontReferences[fontFamilyStyle]);
            resultSet = GenerateCharacterSet(fontUri);
            
            return resultSet;
        }


        private CharacterSet GenerateCharacterSet(FontFamily fontFamily, Dictionary<FontFamily, string> fontReferences)
        {
            CharacterSet resultSet = new CharacterSet(true);

            Uri fontUri = new Uri(fontReferences[fontFamily]);
            resultSet = GenerateCharacterSet(fontUri);

            return resultSet;
        }


    }




}
