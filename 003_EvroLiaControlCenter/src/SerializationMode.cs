namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Defines which of the field in <see cref="ControlCenter.IntermediateResults"/> of a
    /// <see cref="ControlCenter.ResultCenter"/> object must be serialized
    /// </summary>
    public enum SerializationMode
    {
        /// <summary>
        /// don't serialize anything
        /// </summary>
        None = 0, 
        /// <summary>
        /// serialize only the field that denotes the input image to OCR
        /// </summary>
        Input = 1, 
        /// <summary>
        /// serialize all fields
        /// </summary>
        All = 2 
    }
}
