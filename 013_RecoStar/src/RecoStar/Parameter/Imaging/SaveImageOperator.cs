#pragma warning disable 1591

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings save image to disk.
    /// </summary>
    public class SaveImageOperator : PImageResultOperator
    {
    #region File format

        /// <summary>
        /// This option defined the file format that is to be used for saving.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EFileFormat
        {
            /// <summary>
            /// Save as Tiff file.
            /// </summary>
            Tiff = 1,
            /// <summary>
            /// Save as Bmp file.
            /// </summary>
            Bmp = 3,
            /// <summary>
            /// Save as Bo file.
            /// </summary>
            Bo = 5
        };

    #endregion


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new SaveImageOperator();
        }
        /// <devdoc>
        /// See "PaSaveImagePImOp.dox" for a description.
        /// </devdoc>
        internal unsafe SaveImageOperator()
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
        new public static SaveImageOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as SaveImageOperator;
        }



    #region FileName

        /// <summary>
        /// Gets the name of the file in which the image is saved.
        /// </summary>
        [System.ComponentModel.Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string FileName
        {
            get
            {
                // Reads the text form whatever the parameter type is.
                PParameter param = GetParameter("FileName");
                // A missing file name gives an empty string rather than null.
                return (param != null) ? param.StringValue : string.Empty;
            }
        }
    #endregion

    }
}
