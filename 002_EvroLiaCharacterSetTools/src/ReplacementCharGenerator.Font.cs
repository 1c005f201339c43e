using System.Collections.Generic;
using EvroLia.DocumentObjects;

namespace EvroLia.CharacterSetTools
{
    public partial class ReplacementCharGenerator
    {
        /// <summary>
        /// Keeps style and size of the character's first font. Its family stays if it covers the
        /// replacement codes; otherwise the first reference family that does is taken.
        /// </summary>
        private void FindSuitableFont(Character inputCharacter, char[] altCodeSequence, out FontSource fontSource, out FontProperty fontProp)
        {
            CharacterProposal original = inputCharacter.Proposals[0];
            fontProp = new FontProperty();
            if (original.FontProperties.Count > 0)
            {
                fontProp = new FontProperty(original.FontProperties[0].FontFamilyStyle, original.FontProperties[0].FontSize);
            }
            fontSource = original.FontSource;

            List<char> codes = new List<char>(altCodeSequence);
            if (!InstallationIndependentFontFamilyCharSetChecker.SupportsCharSet(codes, fontProp.FontFamily))
            {
                FontFamily family = InstallationIndependentFontFamilyCharSetChecker.FindFirstFontFromDictionarySupportingGivenCharSet(codes, _languages);
                fontProp.FontFamily = family;
                fontSource = (family == FontFamily.Unknown) ? FontSource.Unknown : FontSource.Replacement;
            }
        }
    }
}
