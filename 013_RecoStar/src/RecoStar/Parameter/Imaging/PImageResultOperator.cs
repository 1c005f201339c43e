#pragma warning disable 1591


namespace RecoStar.Parameter.Imaging
{
    /// <summary>
    /// This class represents a operator that saves an image to a file. 
    /// </summary>
    public class PImageResultOperator : PImageOperator
    {
        /// <summary>
        /// Returns an empty instance of this exact type, so save operators derived from this one
        /// must override it to keep their own type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PImageResultOperator();
        }

        /// <devdoc>
        /// Constructs an  PImageResultOperator.
        /// </devdoc>
        internal unsafe PImageResultOperator()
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
        new public static PImageResultOperator FromString(string serial)
        {
            // Null comes back when the text describes any other type, including a class derived
            // from this one only if that cast fails.
            return PFolder.FromString(serial) as PImageResultOperator;
        }

    }
}
