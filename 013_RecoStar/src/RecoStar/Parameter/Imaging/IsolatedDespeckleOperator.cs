#pragma warning disable 1591

using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// Operator settings remove specks which are unconnected with form.
    /// </summary>
    public class IsolatedDespeckleOperator : PBinaryImageOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type so that cloning keeps the derived class.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new IsolatedDespeckleOperator();
        }
        /// <devdoc>
        /// See "BoSmallIslandsOut.dox" for a description.
        /// </devdoc>
        internal unsafe IsolatedDespeckleOperator()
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
        new public static IsolatedDespeckleOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as IsolatedDespeckleOperator;
        }
    }
}
