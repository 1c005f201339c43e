#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings save image to Tiff file.
    /// </summary>
    public class SaveTiffOperator : PImageResultOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new SaveTiffOperator();
        }
        /// <devdoc>
        /// See "PaSaveTiffPImOp.dox" for a description.
        /// </devdoc>
        internal unsafe SaveTiffOperator()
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
        new public static SaveTiffOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as SaveTiffOperator;
        }



    #region TiffTags

        /// <summary>
        /// Returns a collection object to add user tags that are to be written into the Tiff file.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PTiffTagCollection TiffTags
        {
            get
            {
                // The property is hidden from the property grid and shown through the string
                // converter; it is null when the member is missing or of another type.
                return base["TiffTags"] as PTiffTagCollection;
            }
        }
    #endregion



    #region FileName

        /// <summary>
        /// Gets the name of the Tiff file in which the image is saved.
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

    }
}
