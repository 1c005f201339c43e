/*
 * Holds the result of one read area. It combines scalar descriptors (names, number, type,
 * references to another read area and a coordinate system, geometry, status, syntax and processing
 * modes) with eight child collections. The children hold text lines, blocks, bar codes, search
 * objects, candidates, pixel counters, check boxes and nested sub read areas. Because SubReadAreas
 * holds ReadAreaParser items, read areas form a tree. Dispose releases every child collection.
 * Clear resets the children and the scalars so the same instance can be filled again. The children
 * are exposed only as non-generic ICollection, so callers can count, enumerate and copy them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;

using RecoStar;
using RecoStar.Result;

namespace RecoStar.Result.Parser
{
    /// <summary>
    /// ReadArea parser
    /// </summary>
	public partial class ReadAreaParser :
        ResultParser,
        ICloneable
	{
        #region Definitions

        /// <summary>
        /// Read area types
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
        public enum EReadAreaType
        {
            /// <summary>
            /// Whole-number codes, not flags. No name is defined for 3, so casting 3 to this type
            /// gives an unnamed value.
            /// </summary>
            None                    = 0,
            TextLine                = 1,
            BarCode                 = 2,
            SearchObject            = 4,
            PixelCounter            = 5,
            SearchObjectReadResults = 6,
            CheckBox                = 7,
            Formatter               = 8,
            RegularExpression       = 9,
        };

        /// <summary>
        /// Read area information
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
        public enum EReadAreaInfo
        {
            /// <summary>
            /// Sequential codes rather than bit flags. For example, 0x0B is the single code
            /// WrongNumberOfSearchObjects, not InsufficientMemory (0x08) combined with
            /// SearchObjectNotFound (0x02) and Reject (0x01). No name is defined for 0x07.
            /// </summary>
            None                            = 0x000000,
            Reject                          = 0x000001,
            SearchObjectNotFound            = 0x000002,
            ReferenceReadAreaInvalid        = 0x000003,
            ReferenceSystemNotFound         = 0x000004,
            SearchAreaTooLarge              = 0x000005,
            ReadAreaOutOfImage              = 0x000006,
            InsufficientMemory              = 0x000008,
            DataClassifierNotLoaded         = 0x000009,
            UnknownSearchObjectType         = 0x00000A,
            WrongNumberOfSearchObjects      = 0x00000B,
            IllegalClassifierID             = 0x00000C,
            TooManyDescriptorsRequired      = 0x00000D,
            InformationTouchesIgnoreArea    = 0x00000E,
            InvalidLinePitch                = 0x00000F,
            InvalidReadAreaHeightInput      = 0x000010,
            InvalidReadAreaHeight           = 0x000011,
            ReadAreaOutOfBox                = 0x000012,
            CannotAccessDataClassifier      = 0x000013,
            ReadAreaWithIgnoreAreasIsTooLarge = 0x000014,
            StringSearchError               = 0x000015,
            MissingStringList               = 0x000016,
            BarCodeTimeOut                  = 0x000017,
            RegularExpressionNoMatch        = 0x000018,
            ParameterError                  = 0x000019,
        }

        /// <summary>
        /// Syntax modes
        /// </summary>
        public enum ESyntaxMode
        {
            /// <summary>
            /// One code per mode. None (0) is the value Clear restores.
            /// </summary>
            None                = 0,
            Alphanumerical      = 1,
            Amount              = 2,
            Numerical           = 3,
            Codeline            = 4,
            USCheckAmount       = 5,
            UKCheckAmount       = 6,
            HKCheckAmount       = 7,
            USCheckCodeline     = 8,
            FRCheckAmount       = 9,
        };

        /// <summary>
        /// Processing modes
        /// </summary>
        public enum EProcessingMode
        {
            /// <summary>
            /// One code per mode. None (0) is what Clear restores.
            /// </summary>
            None                = 0,
            OcrFromImage        = 1,
            ExtractFromEText    = 2,
            VoteOcrAndEText     = 3,
            UseETextOrOcr       = 4,
        };

        #endregion

        #region Variables

        /// <summary>
        /// One collection per kind of result. Each is disposed in Dispose and reset in Clear, and
        /// m_SubReadAreas nests further ReadAreaParser objects.
        /// </summary>
        TextLines	m_TextLines;
		Blocks		m_Blocks;
		BarCodes	m_BarCodes;
        SearchObjects   m_SearchObjects;
        SearchObjectCandidates  m_SearchObjectCandidates;
        PixelCounters  m_PixelCounters;
        CheckBoxes  m_CheckBoxes;
        ReadAreas m_SubReadAreas;

        /// <summary>
        /// Null until assigned. Clear sets both to String.Empty, so a cleared parser reports empty
        /// strings rather than null.
        /// </summary>
        string m_Name;
        string m_FullName;
        /// <summary>
        /// Identity of this area. None stands for no value and is restored by Clear.
        /// </summary>
        EReadAreaNumber m_Number                        = EReadAreaNumber.None;
        EReadAreaType m_Type                            = EReadAreaType.None;
        int m_Encoding                                  = 0;
        /// <summary>
        /// References to the read area and the coordinate system this area depends on. Each is None
        /// when there is no reference.
        /// </summary>
        EReadAreaNumber m_ReferenceReadArea             = EReadAreaNumber.None;
        ECoordinateSystemNumber m_ReferenceCoordinateSystem = ECoordinateSystemNumber.None;
        /// <summary>
        /// Position and extent of the area. Clear resets it in place, so it must exist before Clear
        /// runs.
        /// </summary>
        Geometry m_Geometry;
        EReadAreaInfo m_Info                            = EReadAreaInfo.None;
        ESyntaxMode m_SyntaxMode                        = ESyntaxMode.None;
        string m_PassThrough;
        string m_LanguageList;
        /// <summary>
        /// Plain integer. Clear sets it back to 0.
        /// </summary>
        int m_Orientation                               = 0;
        EProcessingMode m_ProcessingMode                = EProcessingMode.None;
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing) {
            try{
                // The inner try catches AccessViolationException.
                // HandleProcessCorruptedStateExceptions is what lets this method's catch block see
                // such an exception. The exception is dropped, so SuppressFinalize and the base
                // cleanup still run.
                try{
                    if (disposing){
                        // Each child is null-checked, so a parser whose children were never
                        // created can still be disposed. An access violation in one child skips
                        // the children listed after it.
                        if (m_TextLines != null) m_TextLines.Dispose();
                        if (m_Blocks != null) m_Blocks.Dispose();
                        if (m_BarCodes != null) m_BarCodes.Dispose();
                        if (m_SearchObjects != null) m_SearchObjects.Dispose();
                        if (m_SearchObjectCandidates != null) m_SearchObjectCandidates.Dispose();
                        if (m_PixelCounters != null) m_PixelCounters.Dispose();
                        if (m_CheckBoxes != null) m_CheckBoxes.Dispose();
                        if (m_SubReadAreas != null) m_SubReadAreas.Dispose();
                    }
                }catch (AccessViolationException){}
                // Only on an explicit Dispose. The finalizer has nothing left to do after that.
                if (disposing) GC.SuppressFinalize(this);
            }finally{
                // The base cleanup runs in finally, whatever happened while disposing the
                // children.
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Return TextLines collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection TextLines
        {
            // The internal collection types stay hidden behind ICollection. Callers get Count,
            // enumeration and CopyTo only.
            get { return m_TextLines; }
        }

        /// <summary>
        /// Return Blocks collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection Blocks
        {
            get { return m_Blocks; }
        }

        /// <summary>
        /// Return BarCodes collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection BarCodes
        {
            get { return m_BarCodes; }
        }

        /// <summary>
        /// Return SearchObjects collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection SearchObjects
        {
            get { return m_SearchObjects; }
        }

        /// <summary>
        /// Return SearchObjectCandidates collection
        /// </summary>
        [Browsable(true)]
        [TypeConverter(typeof(CollectionToStringConverter))]
        public System.Collections.ICollection SearchObjectCandidates
        {
            get { return m_SearchObjectCandidates; }
        }

        /// <summary>
        /// Return PixelCounters collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection PixelCounters
        {
            get { return m_PixelCounters; }
        }

        /// <summary>
        /// Return CheckBoxes collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection CheckBoxes
        {
            get { return m_CheckBoxes; }
        }

        /// <summary>
        /// Return SubReadAreas collection
        /// </summary>
        [Browsable(false)]
        public System.Collections.ICollection SubReadAreas
        {
            get { return m_SubReadAreas; }
        }


        /// <summary>
        /// Return Name
        /// </summary>
        [   CategoryAttribute   ("General"),
            DescriptionAttribute("Name of read area")]
        public string Name
        {
            get { return m_Name; }
        }


        /// <summary>
        /// Return FullName
        /// </summary>
        [   CategoryAttribute   ("General"),
            DescriptionAttribute("Full name of read area")]
        public string FullName
        {
            get { return m_FullName; }
        }


        /// <summary>
        /// Return Number
        /// </summary>
        [   CategoryAttribute       ("General"), 
            DescriptionAttribute    ("Number of ReadArea"),
            TypeConverter(typeof(EnumToStringConverter))]
        public EReadAreaNumber Number
        {
            get { return m_Number; }
        }


        /// <summary>
        /// Return Type
        /// </summary>
        [   TypeConverter(typeof(EnumToStringConverter)),
            CategoryAttribute   ("General"),
            DescriptionAttribute("Type of ReadArea")]
        public EReadAreaType Type
        {
            get { return m_Type; }
        }


        /// <summary>
        /// Return Encoding
        /// </summary>
        [   CategoryAttribute   ("General"), 
            DescriptionAttribute("Encoding for all characters in read area")]
        public virtual int Encoding
        {
            // Virtual, so a derived class can supply the value differently.
            get { return m_Encoding; }
        }


        /// <summary>
        /// Return ReferenceReadArea
        /// </summary>
        [   CategoryAttribute       ("General"), 
            DescriptionAttribute    ("Number of reference read area"),
            TypeConverter(typeof(EnumToStringConverter))]
        public EReadAreaNumber ReferenceReadArea
        {
            get { return m_ReferenceReadArea; }
        }

        /// <summary>
        /// Return ReferenceCoordinateSystem
        /// </summary>
        [   CategoryAttribute       ("General"), 
            DescriptionAttribute    ("Number of reference coordinate system"),
            TypeConverter(typeof(EnumToStringConverter))]
        public ECoordinateSystemNumber ReferenceCoordinateSystem
        {
            get { return m_ReferenceCoordinateSystem; }
        }


        /// <summary>
        /// Return Geometry
        /// </summary>
        [CategoryAttribute("General")]
        public Geometry Geometry
        {
            get { return m_Geometry; }
        }


        /// <summary>
        /// Return Info
        /// </summary>
        [   TypeConverter(typeof(EnumToStringConverter)),
            CategoryAttribute   ("General"),
            DescriptionAttribute("Information about the read area")]
        public EReadAreaInfo Info
        {
            get { return m_Info; }
        }


        /// <summary>
        /// Return SyntaxMode
        /// </summary>
        [   TypeConverter(typeof(EnumToStringConverter)),
            CategoryAttribute   ("General"),
            DescriptionAttribute("Syntax mode of the read area")]
        public ESyntaxMode SyntaxMode
        {
            get { return m_SyntaxMode; }
        }


        /// <summary>
        /// Return PassThrough
        /// </summary>
        [   CategoryAttribute   ("General"), 
            DescriptionAttribute("Pass through data of Field")]
        public string PassThrough
        {
            get { return m_PassThrough; }
        }


        /// <summary>
        /// Return LanguageList
        /// </summary>
        [   CategoryAttribute   ("General"), 
            DescriptionAttribute("Language list of a Recogntion Field")]
        public string LanguageList
        {
            get { return m_LanguageList; }
        }


        /// <summary>
        /// Return Orientation
        /// </summary>
        [CategoryAttribute("General")]
        public int Orientation
        {
            get { return m_Orientation; }
        }


        /// <summary>
        /// Return ProcessingMode
        /// </summary>
        [   TypeConverter(typeof(EnumToStringConverter)),
            CategoryAttribute   ("General"),
            DescriptionAttribute("Processing mode of the read area")]
        public EProcessingMode ProcessingMode
        {
            get { return m_ProcessingMode; }
        }
        #endregion

        #region Clear

        internal override void Clear()
        {
            // Every child collection must exist here, because unlike Dispose, nothing is
            // null-checked. For the shown collection types, Clear zeroes the count and resets the
            // offset and byte count.
            m_TextLines.Clear();
            m_Blocks.Clear();
            m_BarCodes.Clear();
            m_SearchObjects.Clear();
            m_SearchObjectCandidates.Clear();
            m_PixelCounters.Clear();
            m_CheckBoxes.Clear();
            m_SubReadAreas.Clear();

            // The geometry is reset through its own Clear rather than replaced.
            m_Geometry.Clear();

            // Empty strings, not null, so later string operations on the names do not need a null
            // check.
            m_Name                      = String.Empty;
            m_FullName                  = String.Empty;  

            // Enum values go back to None and numbers to 0. These match the field initializers, so
            // a cleared parser reads like a new one.
            m_Number                    = EReadAreaNumber.None;
            m_Type                      = EReadAreaType.None;
            m_ReferenceReadArea         = EReadAreaNumber.None;
            m_ReferenceCoordinateSystem = ECoordinateSystemNumber.None;
            m_Info                      = EReadAreaInfo.None;
            m_Orientation               = 0;
            m_SyntaxMode                = ESyntaxMode.None;

            m_Encoding                  = 0;
            m_ProcessingMode            = EProcessingMode.None;
        }

        #endregion
    }
}
