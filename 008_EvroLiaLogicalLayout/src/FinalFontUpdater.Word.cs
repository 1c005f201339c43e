using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;

namespace EvroLia.LogicalLayout
{
    public partial class FinalFontUpdater
    {
        /// <summary>
        /// Settles the font of a word: a machine-print family that does not cover the word gives way
        /// to the first reference family that does, and a mixed style or size to the word's
        /// representative one.
        /// </summary>
        private void PolishWordFont(Word word, ref FontFamily family, ref FontStyle style, ref int size, ref FontSource source)
        {
            if (!FontFamilyHelper.IsHandwriting(family) && !InstallationIndependentFontFamilyCharSetChecker.SupportsWord(word, family))
            {
                FontFamily supporting = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenWord(word, _languages, word.Pitch > 0);
                if (supporting != FontFamily.Unknown)
                {
                    family = supporting;
                    source = FontSource.Replacement;
                }
            }
            if (style == FontStyle.Inhomogeneous)
            {
                FindRepresentativeStyle(word, ref style);
            }
            if (size == FontConstants.InhomogeneousFontSize)
            {
                FindRepresentativeSize(word, ref size);
            }
        }

        /// <summary>
        /// Keeps the font of a word that is no separator as the reference for the separators after it.
        /// </summary>
        private void SetReferenceFont(Word word, ref IFontProperty prevFontProp, ref FontSource fontSource)
        {
            if (word.FontProperties.Count > 0)
            {
                prevFontProp = word.FontProperties[0];
                fontSource = word.FontSource;
            }
        }
    }
}
