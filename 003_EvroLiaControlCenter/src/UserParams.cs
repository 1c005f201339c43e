/*
 * Collects the settings a processing run reads: output encoding, reject thresholds, processing
 * mode, reader choice, serialization mode and file, optional statistics and test output files, the
 * allowed character set and a language list. The full constructor sets every value and the
 * read-only properties expose them; the default constructor leaves field initializers and type
 * defaults in place. While storing, the full constructor turns empty file names into null, makes
 * sure the character set contains a space, and maps an integer onto the serialization mode enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using EvroLia.CharacterSetTools;

namespace EvroLia.ControlCenter
{

    /// <summary>
    /// Defines the top-level user parameters encoding, rejectParams, fullContext, processingMode.
    /// <para/>
    /// In addition to the encoding in which to print the results to a text file,
    /// these parameters are: a set of rejection parameters, a flag wether to
    /// declare the full text line as context for rejection, and the processing mode
    /// indicating if an image must be OCRed or a text file is given (from which to extract
    /// the text directly).
    /// </summary>
    public class UserParams
    {

        /// <summary>
        /// Unknown (0) after the default constructor.
        /// </summary>
        protected Encoding _encoding;
        /// <summary>
        /// Holds thresholds of 100 and replacement '?' by default; the full constructor replaces it
        /// with the given object.
        /// </summary>
        protected RejectParams _rejectParams = new RejectParams();
        protected bool _fullContext;
        /// <summary>
        /// OcrFromImage after the default constructor, as the enum's zero value.
        /// </summary>
        protected ProcessingMode _ProcessingMode;
        protected bool _outputLineImages;
        /// <summary>
        /// ReaderVoter unless the full constructor sets another reader.
        /// </summary>
        protected Reader _reader = Reader.ReaderVoter;
        /// <summary>
        /// None (0) by default, and also None for any integer outside 0 to 2.
        /// </summary>
        protected SerializationMode _serializationMode;
        /// <summary>
        /// Empty by default; the full constructor stores the argument as given, without the
        /// empty-to-null step applied to the other file names.
        /// </summary>
        protected String _documentSerializationFile = "";
        protected String _PDFLineFontStatisticsFile;
        protected String _PDFBlockFontStatisticsFile;
        protected String _testOutputFontHomogenizationStartFile;
        protected String _testOutputFontHomogenizationEndFile;
        protected String _testOutputPathsFile;
        protected bool _fontRecognition;
        /// <summary>
        /// True by default, unlike the other bool fields, which start false.
        /// </summary>
        protected bool _restrictOutputToCharacterSet = true;

        /// <summary>
        /// Null after the default constructor; only the full constructor builds a set.
        /// </summary>
        protected CharacterSet _characterSet;
        /// <summary>
        /// Empty list by default; the full constructor replaces it with the caller's list.
        /// </summary>
        private List<Language> _maximalLanguageList = new List<Language>();


        /// <summary>
        /// Default constructor for UserParams
        /// </summary>
        public UserParams()
        {
        }

        /// <summary>
        /// Constructor for UserParams
        /// </summary>
        /// <param name="encoding"></param>
        /// <param name="rejectParams"></param>
        /// <param name="fullContext"></param>
        /// <param name="processingMode"></param>
        /// <param name="outputLineImages"></param>
        /// <param name="reader"></param>
        /// <param name="serializationMode"></param>
        /// <param name="serializationFile"></param>
        /// <param name="PDFLineFontStatisticsFile"></param>
        /// <param name="PDFBlockFontStatisticsFile"></param>
        /// <param name="testOutputFontHomogenizationStartFile"></param>
        /// <param name="testOutputFontHomogenizationEndFile"></param>
        /// <param name="testOutputPathsFile"></param>
        /// <param name="fontRecognition"></param>
        /// <param name="restrictOutputToCharacterSet"></param>
        /// <param name="characterSet"></param>
        /// <param name="maximalLanguageList"></param>
        public UserParams(Encoding encoding, RejectParams rejectParams, bool fullContext,
            ProcessingMode processingMode, bool outputLineImages, Reader reader, int serializationMode,
            String serializationFile, String PDFLineFontStatisticsFile, String PDFBlockFontStatisticsFile,
            String testOutputFontHomogenizationStartFile, String testOutputFontHomogenizationEndFile, 
            String testOutputPathsFile, bool fontRecognition, bool restrictOutputToCharacterSet, 
            List<char> characterSet, List<Language> maximalLanguageList)
        {
            this._encoding = encoding;
            this._rejectParams = rejectParams;
            this._fullContext = fullContext;
            this._ProcessingMode = processingMode;
            this._outputLineImages = outputLineImages;
            this._reader = reader;
            this._documentSerializationFile = serializationFile;
            // An empty name becomes null, and a null argument also ends as null because null
            // differs from "", so both mean no file.
            if (PDFLineFontStatisticsFile != "")
                this._PDFLineFontStatisticsFile = PDFLineFontStatisticsFile;
            else
                this._PDFLineFontStatisticsFile = null;
            if (PDFBlockFontStatisticsFile != "")
                this._PDFBlockFontStatisticsFile = PDFBlockFontStatisticsFile;
            else
                this._PDFBlockFontStatisticsFile = null;
            if (testOutputFontHomogenizationStartFile != "")
                this._testOutputFontHomogenizationStartFile = testOutputFontHomogenizationStartFile;
            else
                this._testOutputFontHomogenizationStartFile = null;
            if (testOutputFontHomogenizationEndFile != "")
                this._testOutputFontHomogenizationEndFile = testOutputFontHomogenizationEndFile;
            else
                this._testOutputFontHomogenizationEndFile = null;
            if (testOutputPathsFile != "")
                this._testOutputPathsFile = testOutputPathsFile;
            else
                this._testOutputPathsFile = null;
            this._fontRecognition = fontRecognition;

            this._restrictOutputToCharacterSet = restrictOutputToCharacterSet;
            // A space is added when missing, so the set always contains ' ' whatever list is
            // passed.
            this._characterSet = new CharacterSet(characterSet);
            if (!this._characterSet.Contains(' '))
            {
                this._characterSet.Add(' ');
            }
            // The caller's list is stored as is, not copied; a null argument makes
            // MaximalLanguageList return null.
            this._maximalLanguageList = maximalLanguageList;

            // There is no default branch: any value other than 0, 1 or 2 keeps the field at None,
            // so 5 gives None.
            switch (serializationMode)
            {
                case 0:
                    this._serializationMode = SerializationMode.None;
                    break;
                case 1:
                    this._serializationMode = SerializationMode.Input;
                    break;
                case 2:
                    this._serializationMode = SerializationMode.All;
                    break;
            }
        }

        public Encoding Encoding
        {
            get
            {
                return this._encoding;
            }
        }

        public bool FullContext
        {
            get
            {
                return this._fullContext;
            }
        }

        public ProcessingMode ProcessingMode
        {
            get
            {
                return this._ProcessingMode;
            }
        }

        public bool OutputLineImages
        {
            get
            {
                return this._outputLineImages;
            }
        }

        public Reader Reader
        {
            get
            {
                return this._reader;
            }
        }

        /// <summary>
        /// Reads from the reject parameters given at construction, or from the default object with
        /// threshold 100.
        /// </summary>
        public int AbsoluteThresholdCharCode_HandWriting
        {
            get
            {
                return this._rejectParams.AbsoluteThresholdCharCode_HandWriting;
            }
        }

        public int AbsoluteThresholdCharCode_MachinePrint
        {
            get
            {
                return this._rejectParams.AbsoluteThresholdCharCode_MachinePrint;
            }
        }

        public char ReplacementSymbolCharCode
        {
            get
            {
                return this._rejectParams.ReplacementSymbolCharCode;
            }
        }

        public SerializationMode SerializationMode
        {
            get
            {
                return this._serializationMode;
            }
        }

        /// <summary>
        /// May be empty or null, depending on what was passed.
        /// </summary>
        public String SerializationFile
        {
            get
            {
                return this._documentSerializationFile;
            }
        }

        /// <summary>
        /// Null rather than empty when no file was given, and also null after the default
        /// constructor.
        /// </summary>
        public String PDFLineFontStatisticsFile
        {
            get
            {
                return this._PDFLineFontStatisticsFile;
            }
        }

        public String PDFBlockFontStatisticsFile
        {
            get
            {
                return this._PDFBlockFontStatisticsFile;
            }
        }

        public String TestOutputFontHomogenizationStartFile
        {
            get
            {
                return this._testOutputFontHomogenizationStartFile;
            }
        }

        public String TestOutputFontHomogenizationEndFile
        {
            get
            {
                return this._testOutputFontHomogenizationEndFile;
            }
        }

        public String TestOutputPathsFile
        {
            get
            {
                return this._testOutputPathsFile;
            }
        }

        /// <summary>
        /// False unless the full constructor enables it.
        /// </summary>
        public bool FontRecognition
        {
            get
            {
                return this._fontRecognition;
            }
        }

        public bool RestrictOutputToCharacterSet
        {
            get
            {
                return this._restrictOutputToCharacterSet;
            }
        }

        public CharacterSet CharacterSet
        {
            get
            {
                return _characterSet;
            }
        }

        /// <summary>
        /// Returns the stored list itself, since List is a reference type, so callers that change
        /// it change these parameters.
        /// </summary>
        public List<Language> MaximalLanguageList
        {
            get
            {
                return _maximalLanguageList;
            }
        }

    }
}
