#pragma warning disable 1591

using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove specific user color.
    /// </summary>
    public class ColorFilterDropoutColorOperator : PColorFilterOperator
    {
    #region Mode

        /// <summary>
        /// A suitable filter mode needs to be configured. During normal operation, 
        /// mode Normal is in use. In most cases, this is the only desired mode. Mode 
        /// TestColorMask shows colors that were detected by the color mask. The latter 
        /// mode can be used to make corrections to the color mask or diagnose problems 
        /// with image quality. In this mode, an empty document may indicate a problem 
        /// with image quality. Mode TestPaperMask shows colors that do not correspond 
        /// to paper. This mode can be used to make corrections to the paper mask 
        /// or to diagnose problems with image quality. In this mode, an empty document 
        /// may indicate a problem with image quality.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EMode
        {
            /// <summary>
            /// Only color pixels will be removed.
            /// </summary>
            Normal = 0,
            /// <summary>
            /// All non-color pixels will be removed to allow checking that the operator works as expected.
            /// </summary>
            TestColorMask = 1,
            /// <summary>
            /// All color pixels will be removed to allow checking that the operator works as expected.
            /// </summary>
            TestPaperMask = 2
        }

    #endregion


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new ColorFilterDropoutColorOperator();
        }
        /// <devdoc>
        /// See "PcaColorFilterDropoutColorOp.dox" for a description.
        /// </devdoc>
        internal unsafe ColorFilterDropoutColorOperator()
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
        new public static ColorFilterDropoutColorOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as ColorFilterDropoutColorOperator;
        }
    }
}
