using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class GraphicLayoutFormTypeFeature : PFormTypeFeatureInt
    {
        /// <summary>
        /// *INTERNAL*
        /// Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a GraphicLayoutFormTypeFeature wrapper for clone operations.
            return new GraphicLayoutFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal GraphicLayoutFormTypeFeature()
        {
            // Do nothing
        }

        [Browsable(false), TypeConverter(typeof(PObjectToStringConverter))]
        public virtual PLayoutAreaCollection LayoutAreas
        {
            get
            {
                // The cast throws if the member is not a PLayoutAreaCollection.
                return (PLayoutAreaCollection)this["LayoutAreas"];
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
        public enum EOffset
        {
            /// <summary>
            /// Implicit values run clockwise from 0 for UpperLeft to 3 for LowerLeft; reordering
            /// changes them.
            /// </summary>
            UpperLeft,
            UpperRight,
            LowerRight,
            LowerLeft,
        }
    }
}
