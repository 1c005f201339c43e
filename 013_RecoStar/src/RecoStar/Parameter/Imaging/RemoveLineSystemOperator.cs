#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove lines which belong to form.
    /// </summary>
    public class RemoveLineSystemOperator : PBinaryImageOperator
    {
    #region Line construction type

        /// <summary>
        /// Low followed by higher numbers means higher quality in the sense that lines are 
        /// cleaner and provides lower RMS. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum ELineQuality
        {
            /// <summary>
            /// Line quality is to be low.
            /// </summary>
            Low = 0,
            /// <summary>
            /// Line quality is to be medium.
            /// </summary>
            Medium = 1,
            /// <summary>
            /// Line quality is to be high.
            /// </summary>
            High = 2
        };

    #endregion


    #region Inverted region type

        /// <summary>
        /// Determines to which length the white pixels should be removed. 
        /// </summary>
        /// <remarks>Changes are more noticeable if this value is low.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EInvertedRegionWidth
        {
            /// <summary>
            /// Removing of inverted regions will be switched off.
            /// </summary>
            Off = int.MaxValue
        }

    #endregion


    #region Horizontal line remover

        /// <summary>
        /// Determines to which length the black pixels in a horizontal line will be removed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EHorizontalLineLength
        {
            /// <summary>
            /// Removing horizontal lines will be switched off.
            /// </summary>
            Off = int.MaxValue
        }

    #endregion


    #region Vertical line remover

        /// <summary>
        /// Determines to which length vertical lines will be removed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EVerticalLineLength
        {
            /// <summary>
            /// Removing vertical lines is switched off.
            /// </summary>
            Off = int.MaxValue
        }

    #endregion


    #region Dashed line remover

        /// <summary>
        /// Determines to which length the black pixels in a dashed line will be removed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EDashedLineLength
        {
            /// <summary>
            /// Removing dashed lines will be switched off.
            /// </summary>
            Off = int.MaxValue
        }

    #endregion


    #region Box remover

        /// <summary>
        /// Determines to which height boxes should be thinned out. 
        /// </summary>
        /// <remarks>Changes are more noticeable if this value is low.</remarks>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EBoxSeparatorHeight
        {
            /// <summary>
            /// Removing boxes will be switched off.
            /// </summary>
            Off = int.MaxValue
        }

    #endregion


        /// <summary>
        /// CloneWrapper hands back a bare instance of this same class, so the cloning code gets the
        /// correct derived type rather than the base operator.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // The new object starts with a zero pointer and no settings of its own.
            return new RemoveLineSystemOperator();
        }
        /// <devdoc>
        /// See "CleanupContoursOperator.dox" for a description.
        /// </devdoc>
        internal unsafe RemoveLineSystemOperator()
            : base()
        {
            // A zero pointer marks a wrapper that is not yet bound to any underlying object, which
            // is why the constructor is internal and instances come from cloning or parsing.
            this.m_Pointer = null;
        }

        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static RemoveLineSystemOperator FromString(string serial)
        {
            // The "as" cast yields null rather than throwing when the text describes some other
            // operator type, so callers must check the result for null.
            return PFolder.FromString(serial) as RemoveLineSystemOperator;
        }
    }
}
