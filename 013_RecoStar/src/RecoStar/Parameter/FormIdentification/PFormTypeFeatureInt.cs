namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification associated with an integer number.
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class PFormTypeFeatureInt : PFormTypeFeature
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a wrapper of the integer feature type for clone operations.
            return new PFormTypeFeatureInt();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PFormTypeFeatureInt()
        {
            // Do nothing
        }

        /// <summary>
        /// Build a PFormTypeFeatureInt object from a PFolder object.
        /// PFolder.sToString operation builds a string serialization of a PFolder.
        /// *This is a hidden constructor for internal use only.*
        /// </summary>
        ///<param name="serial"> The string serialization used to build the object. </param>
        ///<returns> A valid PFormTypeFeature if the form is well built, a null PFormTypeFeature otherwise. </returns>
        public static new PFormTypeFeatureInt FromString(string serial)
        {
            // The cast throws if the serialization is not a PFormTypeFeatureInt or subclass.
            return (PFormTypeFeatureInt)PFolder.FromString(serial);
        }
    }
}
