#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings grow or erode the image.
    /// </summary>
    public class GrowErodeOperator : PBinaryImageOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new GrowErodeOperator();
        }
        /// <devdoc>
        /// See "BoGrowErodeOp.dox" for a description.
        /// </devdoc>
        internal unsafe GrowErodeOperator()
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
        new public static GrowErodeOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as GrowErodeOperator;
        }



    #region SpecificGrowErode

        /// <summary>
        /// Gets the specific grow erode.
        /// </summary>
        public virtual string SpecificGrowErode
        {
            get
            {
                // Any parameter type is accepted here, because its text form is read rather than a
                // typed value.
                PParameter param = GetParameter("SpecificGrowErode");
                // A missing parameter gives an empty string, never null, so callers cannot tell
                // "absent" apart from "empty".
                return (param != null) ? param.StringValue : string.Empty;
            }
        }
    #endregion

    }
}
