#pragma warning disable 1591


namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// This class represents a operator which removes color pixels from an RGB image
    /// in order to convert it to a gray scale one.
    /// </summary>
    public class PColorFilterOperator : PImageOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type; each colour filter subclass overrides this
        /// method.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PColorFilterOperator();
        }
        /// <summary>
        /// Starts unbound, with a zero pointer; the constructor is internal, so instances come only
        /// from cloning or parsing.
        /// </summary>
        internal unsafe PColorFilterOperator()
            : base()
        {
            this.m_Pointer = null;
        }

        /// <summary>
        /// Creates an operator instance from string serialization.
        /// </summary>
        /// <param name="serial">Operator instance serialization</param>
        /// <returns>The deserialized operator instance</returns>
        new public static PColorFilterOperator FromString(string serial)
        {
            // Null comes back if the serialization is of a different class.
            return PFolder.FromString(serial) as PColorFilterOperator;
        }
    }
}
