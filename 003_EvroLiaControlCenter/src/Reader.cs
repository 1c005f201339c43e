namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Defines the reader to use for processing. The default value is ReaderVoter which completely
    /// processes the image using ReaderRecoStar and if necessary also ReaderPsw to improve the
    /// intermediate results.
    /// </summary>
    public enum Reader
    {
        ReaderRecoStar = 0, 
        ReaderPsw = 1, 
        /// <summary>
        /// Default reader in UserParams.
        /// </summary>
        ReaderVoter = 2 
    }
}
