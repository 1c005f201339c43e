namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// Base class for dictionaries
    /// </summary>
    public class PDictionary : POperator
    {
        /// <summary>
        /// *INTERNAL* Used internally to process external operations.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            // Returns a blank wrapper of the base dictionary type for clone operations.
            return new PDictionary();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        internal PDictionary()
        {
            // Do nothing
        }
    }
}
