#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings align image.
    /// </summary>
    public class RegisterImageOperator : PBinaryImageOperator
    {
        /// <summary>
        /// The two different settings for the direction.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum ERegisterImageDirection
        {
            /// <summary>
            /// Active alignment in horizontal direction.
            /// </summary>
            Horizontal = 0,
            /// <summary>
            /// Active alignment in vertical direction.
            /// </summary>
            Vertical = 1,
            /// <summary>
            /// Active alignment in horizontal and vertical direction.
            /// </summary>
            Both = 2
        }


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new RegisterImageOperator();
        }
        /// <devdoc>
        /// See "BoRegisterImageOp.dox" for a description.
        /// </devdoc>
        internal unsafe RegisterImageOperator()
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
        new public static RegisterImageOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as RegisterImageOperator;
        }


    #region IgnoreHoles

        /// <summary>
        /// Gets a value indicating whether holes are to be taken into consideration.
        /// </summary>
        public bool IgnoreHoles
        {
            get
            {
                // An absent or non-bool parameter reads as false.
                PBool parameter = GetParameter("IgnoreHoles") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region UseLinesForHorizontal

        /// <summary>
        /// Gets a value indicating whether horizontal lines are used for alignment.
        /// </summary>
        public bool UseLinesForHorizontal
        {
            get
            {
                // An absent or non-bool parameter reads as false, so horizontal lines are then not
                // used.
                PBool parameter = GetParameter("UseLinesForHorizontal") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region UseLinesForVertical

        /// <summary>
        /// Gets a value indicating whether vertical lines are used for alignment.
        /// </summary>
        public bool UseLinesForVertical
        {
            get
            {
                // An absent or non-bool parameter reads as false, so vertical lines are then not
                // used.
                PBool parameter = GetParameter("UseLinesForVertical") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion

    }
}
