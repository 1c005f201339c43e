#pragma warning disable 1591


namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove paper colors.
    /// </summary>
    public class ColorFilterBackgroundColorsOperator : PColorFilterOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new ColorFilterBackgroundColorsOperator();
        }
        /// <devdoc>
        /// See "PcaColorFilterBackgroundColorsOp.dox" for a description.
        /// </devdoc>
        internal unsafe ColorFilterBackgroundColorsOperator()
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
        new public static ColorFilterBackgroundColorsOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as ColorFilterBackgroundColorsOperator;
        }

        /// <summary>
        /// Get the name of the file in which the filter parameter set is saved.
        /// </summary>
        /// <remarks>
        /// Click edit this in order to visualize the filter.
        /// </remarks>
        [System.ComponentModel.Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public virtual string FilterFileName
        {
            get
            {
                // Reads the text form of the parameter.
                PParameter param = GetParameter("FilterFileName");
                // A missing file name gives an empty string rather than null.
                return (param != null) ? param.StringValue : string.Empty;
            }
        }
    }
}
