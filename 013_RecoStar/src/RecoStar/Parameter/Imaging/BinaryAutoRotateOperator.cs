#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings rotate any documents which are scanned upside down.
    /// </summary>
    public class BinaryAutoRotateOperator : PBinaryImageOperator
    {
        /// <summary>
        /// This options defines the documents input orientation. 
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EInputOrientation
        {
            /// <summary>
            /// In this case it is assumed that the documents are mostly scanned like expected (ether portrait or landscape).
            /// </summary>
            MostlyCorrect = 0,
            /// <summary>
            /// The documents can be in any orientation.
            /// </summary>
            Random = 1
        }

        /// <summary>
        /// Defines one of th possible document orientations. If set to "unknown", then the orientation will be detected automatically.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EDocumentOrientation
        {
            /// <summary>
            /// The same as above - auto detection.
            /// </summary>
            Unknown = 0,
            /// <summary>
            /// Portrait orientation.
            /// </summary>
            Portrait = 1,
            /// <summary>
            /// landscape orientation.
            /// </summary>
            Landscape = 2
        }


        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new BinaryAutoRotateOperator();
        }
        /// <devdoc>
        /// See "BoAutoRotateBinOp.dox" for a description.
        /// </devdoc>
        internal unsafe BinaryAutoRotateOperator()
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
        new public static BinaryAutoRotateOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class; no exception is raised
            // for a type mismatch.
            return PFolder.FromString(serial) as BinaryAutoRotateOperator;
        }
    }
}
