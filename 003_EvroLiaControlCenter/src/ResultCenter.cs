/*
 * Holds the outcome of processing one input: the result document, the user parameters,
 * intermediate results and a list of strings recording where exceptions occurred. Most properties
 * forward to the current UserParams object, so they reflect whatever parameters are set at the
 * moment they are read.
 */
using System;
using System.Collections.Generic;
using System.Text;

using EvroLia.DocumentObjects;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Central class that holds processing results of input image.
    /// Final overall result is the document saved in _document.
    /// Additional intermediate results may be saved in the class <see cref="IntermediateResults"/> accessible via the
    /// accessors
    /// </summary>
    public class ResultCenter
    {

        /// <summary>
        /// Starts as a new document with one page; the setter may replace it entirely.
        /// </summary>
        protected Document _document;
        protected UserParams _userParams = new UserParams();
        protected IntermediateResults _intermediateResults = new IntermediateResults();
        /// <summary>
        /// Exception locations, kept in the order they were added.
        /// </summary>
        private List<String> _exceptionLocations = new List<String>();


        /// <summary>
        /// Default constructor for ResultCenter
        /// </summary>
        public ResultCenter()
        {
            // A new result starts with one page child before any processing adds content.
            _document = new Document();
            Page p = new Page();
            this._document.AddChild(p);

            this._userParams = new UserParams();
        }

        /// <summary>
        /// Constructor for ResultCenter
        /// </summary>
        /// <param name="userParams"></param>
        public ResultCenter(UserParams userParams)
            : this()
        {
            // Runs after the default constructor, so the document and its page are created first
            // and the default parameters are then replaced by the given ones.
            this._userParams = userParams;
        }


        public Document Document
        {
            get
            {
                return this._document;
            }

            set
            {
                this._document = value;
            }
        }

        /// <summary>
        /// Reads through _userParams on every call; after the UserParams setter runs, this and the
        /// other forwarding properties return the new object's values.
        /// </summary>
        public Encoding Encoding
        {
            get
            {
                return this._userParams.Encoding;
            }
        }

        public int AbsoluteThresholdCharCode_HandWriting
        {
            get
            {
                return this._userParams.AbsoluteThresholdCharCode_HandWriting;
            }
        }

        public int AbsoluteThresholdCharCode_MachinePrint
        {
            get
            {
                return this._userParams.AbsoluteThresholdCharCode_MachinePrint;
            }
        }

        public char ReplacementSymbolCharCode
        {
            get
            {
                return this._userParams.ReplacementSymbolCharCode;
            }
        }

        public UserParams UserParams
        {
            get
            {
                return this._userParams;
            }

            set
            {
                this._userParams = value;
            }
        }

        public IntermediateResults IntermediateResults
        {
            get
            {
                return this._intermediateResults;
            }

            set
            {
                this._intermediateResults = value;
            }
        }

        /// <summary>
        /// Null when the parameters got an empty file name, since UserParams stores empty names as
        /// null.
        /// </summary>
        public String PDFLineFontStatisticsFile
        {
            get
            {
                return this.UserParams.PDFLineFontStatisticsFile;
            }
        }

        public String PDFBlockFontStatisticsFile
        {
            get
            {
                return this.UserParams.PDFBlockFontStatisticsFile;
            }
        }

        public String TestOutputFontHomogenizationStartFile
        {
            get
            {
                return this.UserParams.TestOutputFontHomogenizationStartFile;
            }
        }

        public String TestOutputFontHomogenizationEndFile
        {
            get
            {
                return this.UserParams.TestOutputFontHomogenizationEndFile;
            }
        }

        public String TestOutputPathsFile
        {
            get
            {
                return this.UserParams.TestOutputPathsFile;
            }
        }

        /// <summary>
        /// Appends without checking, so duplicate locations are all kept.
        /// </summary>
        public void AddException(String location)
        {
            this._exceptionLocations.Add(location);
        }

        public int GetExceptionCount()
        {
            return this._exceptionLocations.Count;
        }

        /// <summary>
        /// The index must lie in 0 to GetExceptionCount() - 1; outside that range the list indexer
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public String GetException(int i)
        {
            return this._exceptionLocations[i];
        }

    }
}
