using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;


namespace EvroLia.CharacterSetTools
{
    /// <summary>
    /// Every query opens each font file again; nothing is cached between calls.
    /// </summary>
    public class InstalledFontCharSetSearcher
    {
        /// <summary>
        /// Enumerates a list of file paths (to fonts), which can be obtained
        /// easiest from FontFamily.Source for each FontFamily in
        /// Fonts.SystemFontFamilies or Fonts.SystemTypefaces.
        /// Checks for the first font that supports the given char set.
        /// If not found, returns null.
        /// </summary>
        /// <param name="fontFiles"></param>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public Uri FindFirstFontFromListSupportingGivenCharSet(List<Uri> fontFiles, CharacterSet charSet)
        {
            Uri goodFontFamilyStyle = null;
            bool foundFamily = false;
            InstalledFontCharSetChecker charSetCheck;
            foreach (Uri fontFile in fontFiles)
            {
                // A file that GlyphTypeface cannot load throws here and ends the whole search; it
                // is not skipped.
                charSetCheck = new InstalledFontCharSetChecker(fontFile);
                foundFamily = charSetCheck.SupportsCharSet(charSet);
                if (foundFamily)
                {
                    goodFontFamilyStyle = fontFile;
                    break;
                }
            }
            // Null means that no file in the list supports every character; an empty CharacterSet
            // matches the first file.
            return goodFontFamilyStyle;
        }

        /// <summary>
        /// This is similar to FindFirstFontFromDictionarySupportingGivenCharSet,
        /// except in that case it is checking in a _dictionary_ and looking for
        /// FontFamily's to which one of our installed fonts map.  In this case, we
        /// search for installed fonts that support the given character set, which
        /// could be of interest if we're trying to find a minority-language font
        /// that is not installed on the system but is in our list of fonts.  Usually
        /// if we own a minority language font it will map to a FontFamily.
        /// </summary>
        /// <param name="fontFiles"></param>
        /// <param name="charSet"></param>
        /// <returns></returns>
        public List<Uri> FindAllFontsFromListSupportingGivenCharSet(List<Uri> fontFiles, CharacterSet charSet)
        {
            List<Uri> listOfAll = new List<Uri>();
            InstalledFontCharSetChecker charSetCheck;
            bool foundFamily;
            foreach (Uri fontFile in fontFiles)
            {
                // One unreadable font file stops the whole search with an exception, and no
                // partial list is returned.
                charSetCheck = new InstalledFontCharSetChecker(fontFile);
                foundFamily = charSetCheck.SupportsCharSet(charSet);
                if (foundFamily)
                {
                    listOfAll.Add(fontFile);
                }
            }
            return listOfAll;
        }
    }
}
