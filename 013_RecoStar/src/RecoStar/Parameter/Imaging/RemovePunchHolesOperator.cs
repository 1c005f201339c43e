#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove punching holes.
    /// </summary>
    public class RemovePunchHolesOperator : PBinaryImageOperator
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
            return new RemovePunchHolesOperator();
        }
        /// <devdoc>
        /// See "BoRemovePunchHolesBinOp.dox" for a description.
        /// </devdoc>
        internal unsafe RemovePunchHolesOperator()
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
        new public static RemovePunchHolesOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as RemovePunchHolesOperator;
        }



    #region PunchingTypes

        /// <summary>
        /// Gets the punching type flag (e.g. 1-hole, 2-holes, or a swedish hole type).
        /// </summary>
        public virtual PFlags PunchingTypes
        {
            get
            {
                // This goes through the indexer instead of GetParameter because the member is a
                // flag set rather than a single value; the result is null when the member is
                // missing or is not a PFlags.
                return base["PunchingTypes"] as PFlags;
            }
        }
    #endregion


    #region MarginLeft

        /// <summary>
        /// Gets a value indicating whether punching holes are to be removed in the left image margin.
        /// </summary>
        public bool MarginLeft
        {
            get
            {
                // Each margin is read on its own; a missing flag is false, so that margin is not
                // searched.
                PBool parameter = GetParameter("MarginLeft") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region MarginRight

        /// <summary>
        /// Gets a value indicating whether punching holes are to be removed in the right image margin.
        /// </summary>
        public bool MarginRight
        {
            get
            {
                // A missing or non-bool flag reads as false.
                PBool parameter = GetParameter("MarginRight") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region MarginTop

        /// <summary>
        /// Gets a value indicating whether punching holes are to be removed in the top image margin.
        /// </summary>
        public bool MarginTop
        {
            get
            {
                // A missing or non-bool flag reads as false.
                PBool parameter = GetParameter("MarginTop") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region MarginBottom

        /// <summary>
        /// Gets a value indicating whether punching holes are to be removed in the bottom image margin.
        /// </summary>
        public bool MarginBottom
        {
            get
            {
                // A missing or non-bool flag reads as false.
                PBool parameter = GetParameter("MarginBottom") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion


    #region MultiplePunchings

        /// <summary>
        /// Gets the MultiplePunchings-flag.
        /// If set to true, during the process of punching holes removing a second try will follow if holes are not removed comletely.
        /// This may result in decreased speed but will guarantee 100% success. 
        /// </summary>
        public bool MultiplePunchings
        {
            get
            {
                // A missing flag reads as false, which means a single removal pass.
                PBool parameter = GetParameter("MultiplePunchings") as PBool;
                return (parameter != null) ? parameter.Value : false;
            }
        }
    #endregion

    }
}
