/*
 * Collects eleven integer histograms of character and line measurements and writes them as one
 * labelled text report. The constructor gives every histogram an empty IntSizeHistogram. The
 * properties let callers read or replace each one, and Print renders whatever instances are held
 * at that moment. Nothing in the class fills the histograms; calling code does that, or a subclass
 * through the protected fields.
 */
using System.IO;

namespace EvroLia.LogicalLayout
{
    public class LineStructureStatistics
    {
        /// <summary>
        /// These fields are protected, so derived classes can fill or swap the histograms directly
        /// without going through the properties.
        /// </summary>
        protected IntSizeHistogram _charWidthAverageHistogram;
        protected IntSizeHistogram _charWidthVarianceHistogram;
        protected IntSizeHistogram _charDistanceAverageHistogram;
        protected IntSizeHistogram _charDistanceVarianceHistogram;
        protected IntSizeHistogram _charHeightAverageHistogram;
        protected IntSizeHistogram _charHeightVarianceHistogram;
        protected IntSizeHistogram _totalCharCountHistogram;
        protected IntSizeHistogram _nonSeparatorCharCountHistogram;
        protected IntSizeHistogram _lineHeightHistogram;
        protected IntSizeHistogram _lineDistanceHistogram;
        protected IntSizeHistogram _leftBorderDistanceHistogram;

        /// <summary>
        /// Every histogram starts non-null, so Print can run on a fresh instance.
        /// </summary>
        public LineStructureStatistics() {
            _charWidthAverageHistogram = new IntSizeHistogram(); 
            _charWidthVarianceHistogram = new IntSizeHistogram();
            _charDistanceAverageHistogram = new IntSizeHistogram();
            _charDistanceVarianceHistogram = new IntSizeHistogram();
            _charHeightAverageHistogram = new IntSizeHistogram();
            _charHeightVarianceHistogram = new IntSizeHistogram();
            _totalCharCountHistogram = new IntSizeHistogram();
            _nonSeparatorCharCountHistogram = new IntSizeHistogram();
            _lineHeightHistogram = new IntSizeHistogram();
            _lineDistanceHistogram = new IntSizeHistogram();
            _leftBorderDistanceHistogram = new IntSizeHistogram();
        }

        /// <summary>
        /// Each setter replaces the instance outright. A null assigned through any of these setters
        /// makes Print throw a NullReferenceException when it calls ToString.
        /// </summary>
        public IntSizeHistogram CharWidthAverageHistogram
        {
            get { return _charWidthAverageHistogram; }
            set { _charWidthAverageHistogram = value; }
        }

        public IntSizeHistogram CharWidthVarianceHistogram
        {
            get { return _charWidthVarianceHistogram; }
            set { _charWidthVarianceHistogram = value; }
        }

        public IntSizeHistogram CharDistanceAverageHistogram
        {
            get { return _charDistanceAverageHistogram; }
            set { _charDistanceAverageHistogram = value; }
        }

        public IntSizeHistogram CharDistanceVarianceHistogram
        {
            get { return _charDistanceVarianceHistogram; }
            set { _charDistanceVarianceHistogram = value; }
        }

        public IntSizeHistogram CharHeightAverageHistogram
        {
            get { return _charHeightAverageHistogram; }
            set { _charHeightAverageHistogram = value; }
        }

        public IntSizeHistogram CharHeightVarianceHistogram
        {
            get { return _charHeightVarianceHistogram; }
            set { _charHeightVarianceHistogram = value; }
        }

        public IntSizeHistogram TotalCharCountHistogram
        {
            get { return _totalCharCountHistogram; }
            set { _totalCharCountHistogram = value; }
        }

        public IntSizeHistogram NonSeparatorCharCountHistogram
        {
            get { return _nonSeparatorCharCountHistogram; }
            set { _nonSeparatorCharCountHistogram = value; }
        }

        public IntSizeHistogram LineHeightHistogram
        {
            get { return _lineHeightHistogram; }
            set { _lineHeightHistogram = value; }
        }

        public IntSizeHistogram LineDistanceHistogram
        {
            get { return _lineDistanceHistogram; }
            set { _lineDistanceHistogram = value; }
        }

        public IntSizeHistogram LeftBorderDistanceHistogram
        {
            get { return _leftBorderDistanceHistogram; }
            set { _leftBorderDistanceHistogram = value; }
        }



        /// <summary>
        /// Builds the whole report in memory and writes it with a single WriteLine, so nothing
        /// reaches the writer if any ToString throws. Each section is a fixed label line followed
        /// by that histogram's ToString. The labels are the only sign of which histogram follows,
        /// so the order of sections here is the output format. The writer is neither flushed nor
        /// closed here; the caller owns it.
        /// </summary>
        public void Print(StreamWriter outputFile)
        {
            string resultString = "";
            resultString += "\nCharWidthAverage:\n";
            resultString += _charWidthAverageHistogram.ToString();

            resultString += "\nCharWidthVariance:\n";
            resultString += _charWidthVarianceHistogram.ToString();

            resultString += "\nNonSpaceCharDistanceAverage:\n";
            resultString += _charDistanceAverageHistogram.ToString();

            resultString += "\nNonSpaceCharVarianceAverage:\n";
            resultString += _charDistanceVarianceHistogram.ToString();

            resultString += "\nCharHeightAverage:\n";
            resultString += _charHeightAverageHistogram.ToString();

            resultString += "\nCharHeightVariance:\n";
            resultString += _charHeightVarianceHistogram.ToString();

            resultString += "\nTotalCharCountHistogram:\n";
            resultString += _totalCharCountHistogram.ToString();

            resultString += "\nNonSeparatorCharCountHistogram:\n";
            resultString += _nonSeparatorCharCountHistogram.ToString();

            resultString += "\nLineHeightHistogram:\n";
            resultString += _lineHeightHistogram.ToString();

            resultString += "\nLineDistanceHistogram:\n";
            resultString += _lineDistanceHistogram.ToString();

            resultString += "\nLeftBorderDistanceHistogram:\n";
            resultString += _leftBorderDistanceHistogram.ToString();

            outputFile.WriteLine(resultString);
        }

    }
}
