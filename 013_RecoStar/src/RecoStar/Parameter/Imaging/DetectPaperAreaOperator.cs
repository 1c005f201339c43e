#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings detect area on the sheet which is flatten.
    /// </summary>
    public class DetectPaperAreaOperator : PBinaryImageOperator
    {
    #region Safety class

        /// <summary>
        /// To configure the resistance of the analysis to noise on the borders of 
        /// the input image, choose one of the safety classes in ascending order 
        /// Low, Medium, and High.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum ESafetyClass
        {
            /// <summary>
            /// Low safety against noise.
            /// </summary>
            Low = 0,
            /// <summary>
            /// Medium safety against noise.
            /// </summary>
            Medium = 1,
            /// <summary>
            /// High safety against noise.
            /// </summary>
            High = 2
        }

    #endregion


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new DetectPaperAreaOperator();
        }
        /// <devdoc>
        /// See "GoDetectPaperAreaBinOp.dox" for a description.
        /// </devdoc>
        internal unsafe DetectPaperAreaOperator()
            : base()
        {
            // Starts unbound, with a zero pointer; real instances are produced by parsing or
            // cloning.
            this.m_Pointer = null;
        }

        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static DetectPaperAreaOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class; no exception is raised
            // for a type mismatch.
            return PFolder.FromString(serial) as DetectPaperAreaOperator;
        }


    #region KeepBlackFrame

        /// <summary>
        /// Gets the KeepBlackFrame-flag.
        /// If false, no existing black frame will be detected.
        /// </summary>
        public bool KeepBlackFrame
        {
            get
            {
                // If the parameter is absent or is not a PBool, the cast gives null, and the
                // property then reads as false instead of throwing.
                PBool parameter = GetParameter("KeepBlackFrame") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }

    #endregion


    #region DetectBlackFrame

        /// <summary>
        /// Gets the DetectBlackFrame-flag.
        /// If false, a black frame will never be drawn.
        /// </summary>
        public bool DetectBlackFrame
        {
            get
            {
                // An absent or wrongly typed parameter reads as false, the same as an explicit
                // false.
                PBool parameter = GetParameter("DetectBlackFrame") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }

    #endregion


    #region DetectTextSkew

        /// <summary>
        /// Gets the DetectTextSkew-flag.
        /// If false, a text orientation will not be detected.
        /// </summary>
        public bool DetectTextSkew
        {
            get
            {
                // An absent or wrongly typed parameter reads as false, so a missing entry turns
                // skew detection off.
                PBool parameter = GetParameter("DetectTextSkew") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }

    #endregion
    }
}
