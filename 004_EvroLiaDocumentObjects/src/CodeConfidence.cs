/*
 * Holds one integer classifier confidence, with -1 meaning unset, and turns it into text and back.
 * The attribute names FromString, which parses the plain number that ToString writes.
 * GetTotalConfidence reports the same value, and GetLowerConfidence builds a new object rather
 * than changing either input.
 */
using EvroLia.Serialization;

namespace EvroLia.DocumentObjects
{
    [XmlStringizable("FromString")]
    public class CodeConfidence: IConfidence
    {
        protected int _classifierConfidence = -1;

        public CodeConfidence()
        {
            _classifierConfidence = -1;        
        }

        /// <summary>
        /// sets classifier confidence
        /// </summary>
        public CodeConfidence(int classiConf)
        {
            _classifierConfidence = classiConf;
        }

        //******************
        #region properties
        //******************
        public int ClassifierConfidence
        {
            get
            {
                return _classifierConfidence;
            }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("{0}", _classifierConfidence);
        }

        public void FromString(string xmlString)
        {
            StringParser parser = new StringParser();
            parser.Open(xmlString);
            parser.SkipWhiteSpace();
            // Leading whitespace is skipped first so that indented or padded XML text still parses
            // to a number.
            _classifierConfidence = parser.ReadInt();
        }

        public int GetTotalConfidence()
        {
            return _classifierConfidence;
        }

        public CodeConfidence GetLowerConfidence(CodeConfidence otherConfidence)
        {
            CodeConfidence returnValue = null;

            int myConfidence = this.ClassifierConfidence;

            // The result is at most the other value minus one. For example, 80 against 90 gives
            // min(80, 89) = 80, and 95 against 90 gives 89. The other confidence must not be null,
            // since it is read here.
            int finConfidence = myConfidence < (otherConfidence.ClassifierConfidence - 1) ? myConfidence : (otherConfidence.ClassifierConfidence - 1);

            returnValue = new CodeConfidence(finConfidence);

            return returnValue;
        }

        
    }
}
