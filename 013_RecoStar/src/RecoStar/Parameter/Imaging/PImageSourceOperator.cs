#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// This class represents a operator that loads an image from a file. 
    /// </summary>
    public class PImageSourceOperator : PImageOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type for cloning, so load operators derived from
        /// this one must override it.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PImageSourceOperator();
        }

        /// <devdoc>
        /// Constructs an  PImageSourceOperator.
        /// </devdoc>
        internal unsafe PImageSourceOperator()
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
        new public static PImageSourceOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as PImageSourceOperator;
        }
    }
}
