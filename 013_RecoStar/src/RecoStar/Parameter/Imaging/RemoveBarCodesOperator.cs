#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove barcodes.
    /// </summary>
    public class RemoveBarCodesOperator : PBinaryImageOperator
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
            return new RemoveBarCodesOperator();
        }
        /// <devdoc>
        /// See "PaRemoveBarCodesPImOp.dox" for a description.
        /// </devdoc>
        internal unsafe RemoveBarCodesOperator()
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
        new public static RemoveBarCodesOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as RemoveBarCodesOperator;
        }



    #region SearchRegion

        /// <summary>
        /// Gets the search region.
        /// The margin flags of this zone are ignored by this image operator.
        /// If is left unconstrained and the barcode-flags are set to true, then barcodes will be searched in any possible direction without limitation.
        /// </summary>
        /// <remarks>
        /// Do not define the search region. It is more likely that the operator will (quite) partially remove the document.
        /// Define the search region to counteract removal.
        /// </remarks>
        public virtual PZone SearchRegion
        {
            get
            {
                // The result is null when the member is missing or is not a PZone, so check it
                // before reading its bounds.
                return base["SearchRegion"] as PZone;
            }
        }
    #endregion
    }
}
