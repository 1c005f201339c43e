namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification (image resolution).
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class TiffTagFormTypeFeature : PFormTypeFeatureInt
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a TiffTagFormTypeFeature wrapper for clone operations.
            return new TiffTagFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal TiffTagFormTypeFeature()
        {
            // Do nothing
        }
    }
}
