/*
 * Pairs a font family with the source of that value; the parameterless constructor starts both as
 * Unknown and Unset.
 */
namespace EvroLia.DocumentObjects
{
    public class FontPlusSource
    {
        #region Member Variables
        public FontFamily FontFamily;
        public FontSource FontSource;
        #endregion

        public FontPlusSource()
        {
            FontFamily = FontFamily.Unknown;
            FontSource = FontSource.Unset;
        }

        public FontPlusSource(FontFamily fontFamily, FontSource fontSource)
        {
            FontFamily = fontFamily;
            FontSource = fontSource;
        }
    }
}
