#pragma warning disable 1591

using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove form colors.
    /// </summary>
    public class ColorFilterFormColorsOperator : PColorFilterOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new ColorFilterFormColorsOperator();
        }
        /// <devdoc>
        /// See "PcaColorFilterFormColorsOp.dox" for a description.
        /// </devdoc>
        internal unsafe ColorFilterFormColorsOperator()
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
        new public static ColorFilterFormColorsOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as ColorFilterFormColorsOperator;
        }



    #region FilterColors

        /// <summary>
        /// Collection of user defined colors which are to be removed.
        /// </summary>
        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PFilterColorCollection FilterColors
        {
            get
            {
                // The result is null when the member is missing or is not a
                // PFilterColorCollection.
                return base["FilterColors"] as PFilterColorCollection;
            }
        }
    #endregion



    #region DetectColor

        /// <summary>
        /// Gets a value indicating whether form color is to be detected in addition to user defines colors.
        /// </summary>
        public bool DetectColor
        {
            get
            {
                // An absent or non-bool parameter reads as false, so only the user-defined colours
                // are removed.
                PBool param = GetParameter("DetectColor") as PBool;
                return (param != null) ? param.Value : false;
            }
        }
    #endregion

    }
}
