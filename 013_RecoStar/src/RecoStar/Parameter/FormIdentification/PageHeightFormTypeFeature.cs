namespace RecoStar.Parameter.FormIdentification
{
    /// <summary>
    /// FormTypeFeature used for form identification (image height).
    /// </summary>
    /// <remarks>
    /// FormType features may be selected for form identification they
    /// are automatically calculated when and if needed.
    /// </remarks>
    public class PageHeightFormTypeFeature : PFormTypeFeatureFloat
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a PageHeightFormTypeFeature wrapper so clones keep this type; FromString is
            // inherited from the float base.
            return new PageHeightFormTypeFeature();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PageHeightFormTypeFeature()
        {
            // Do nothing
        }
    }
}
