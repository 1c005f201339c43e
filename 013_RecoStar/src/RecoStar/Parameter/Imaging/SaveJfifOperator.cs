#pragma warning disable 1591

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings save image to Jpeg file.
    /// </summary>
    public class SaveJfifOperator : PImageResultOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new SaveJfifOperator();
        }
        /// <devdoc>
        /// See "PgaSaveJfifPImOp.dox" for a description.
        /// </devdoc>
        internal unsafe SaveJfifOperator()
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
        new public static SaveJfifOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as SaveJfifOperator;
        }


    #region TemplateFileName
        /// <summary>
        /// The meta information (e.g. Tiff-Tags) of the specifies files will also be added to the saved image.
        /// </summary>
        [System.ComponentModel.Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public virtual string TemplateFileName
        {
            get
            {
                // The template path is read the same way as the output path.
                PParameter param = GetParameter("TemplateFileName");
                // A missing template path gives an empty string.
                return (param != null) ? param.StringValue : string.Empty;
            }
        }
    #endregion



    #region FileName

        /// <summary>
        /// Gets the name of the Jpeg file in which the image is saved.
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
