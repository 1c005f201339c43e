/*
 * Holds one PDF text line as an ordered list of characters and rebuilds the line's text by joining
 * each character's code in list order.
 */
namespace EvroLia.PdfText
{
    using System.Collections.Generic;
    using System.Text;
    using EvroLia.Serialization;

    [XmlSerializable("PdfTextLine")]
    public class PdfTextLine
    {
        #region Data members
        /// <summary>
        /// The list is created once and never replaced, and the Characters property returns this
        /// same instance, so serialization and callers add to it directly.
        /// </summary>
        private List<PdfCharacter> _characters = new List<PdfCharacter>(); 
        #endregion

        #region Construction Methods
        public PdfTextLine()
        {

        } 
        #endregion Construction Methods

        #region Overrides

        /// <summary>
        /// Overrides ToString():
        /// Retrives the text from the line
        /// </summary>
        /// <returns>Text of line</returns>
        public override string ToString()
        {
            // An empty character list yields an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (PdfCharacter character in _characters)
            {
                sb.Append(character.Code);
            }
            return sb.ToString();
        } 
        #endregion Overrides

        #region Serialization Methods
        [XmlChildren]
        public List<PdfCharacter> Characters
        {
            get { return _characters; }
        } //End propertie Characters 
        #endregion Serialization Methods
    }
}
