#pragma warning disable 1591

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings load image from disk.
    /// </summary>
    public class LoadImageOperator : PImageSourceOperator
    {
    #region File format

        /// <summary>
        /// Specifies the desired file format that is to be loaded.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EFileFormat
        {
            /// <summary>
            /// Unknown file format.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Tiff file format.
            /// </summary>
            TIFF = 1,
            /// <summary>
            /// Jpeg file format.
            /// </summary>
            JFIF = 2,
            /// <summary>
            /// Bmp file format.
            /// </summary>
            BMP = 3,
            /// <summary>
            /// Pcx file format.
            /// </summary>
            PCX = 4,
            /// <summary>
            /// Bo file format.
            /// </summary>
            BO = 5
        };

    #endregion


    #region Resolution handling
        /// <summary>
        /// The unified resolution from load operator may be given instead of reading from file.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EResolution
        {
            /// <summary>
            /// Unified resolution is read from file.
            /// </summary>
            ReadFromFile = 0,
            /// <summary>
            /// Unified resolution is estimated using call operator estimate method.
            /// </summary>
            Estimate = -1
        };

    #endregion


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new LoadImageOperator();
        }
        /// <devdoc>
        /// See "PaLoadImagePImOp.dox" for a description.
        /// </devdoc>
        internal unsafe LoadImageOperator()
            : base()
        {
            // Starts unbound, with a zero pointer.
            this.m_Pointer = null;
        }

        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static LoadImageOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as LoadImageOperator;
        }



    #region File name

        /// <summary>
        /// Gets the name of file in which the image is saved.
        /// </summary>
        [System.ComponentModel.Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string FileName
        {
            get
            {
                // Reads the text form of the parameter.
                PParameter param = GetParameter("FileName");
                // A missing file name gives an empty string rather than null.
                return (param != null) ? param.StringValue : string.Empty;
            }
        }
    #endregion


    #region Resolution

        /// <summary>
        /// Gets if the image resolution is to be unified.
        /// </summary>
        public bool UnifyResolution
        {
            get
            {
                // An absent or non-bool parameter reads as false, so the resolution is left as
                // loaded.
                PBool param = GetParameter("UnifyResolution") as PBool;
                return (param != null) ? param.Value : false;
            }
        }



        /// <summary>
        /// Gets if the image resolution is  repairing 150dpi resoultion
        /// </summary>
        public bool RepairResolution
        {
            get
            {
                // An absent or non-bool parameter reads as false.
                PBool param = GetParameter("RepairResolution") as PBool;
                return (param != null) ? param.Value : false;
            }
        }
    #endregion


    #region AutoRotate

        /// <summary>
        /// Gets if the image is to be auto rotated synchronously with image load operation using master operator.
        /// </summary>
        public bool AutoRotate
        {
            get
            {
                // An absent or non-bool parameter reads as false, so no rotation happens during
                // load.
                PBool param = GetParameter("AutoRotate") as PBool;
                return (param != null) ? param.Value : false;
            }
        }
    #endregion


    #region Ignore palette

        /// <summary>
        /// Gets the IgnorePalette-flag.
        /// If set to true, a palette read from a palette based file will be 
        /// ignored during the loading process.
        /// </summary>
        public bool IgnorePalette
        {
            get
            {
                // An absent parameter reads as false, which means the file's palette is used.
                PBool param = GetParameter("IgnorePalette") as PBool;
                return (param != null) ? param.Value : false;
            }
        }
    #endregion

    }
}
