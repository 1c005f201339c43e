namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// holds character sets
    /// </summary>
    public class CharacterSets
    {
        /// <summary>Default character set</summary>
        public string Default;

        /// <summary>Maximum character set</summary>
        public string Maximum;

        /// <summary>
        /// Create a CharacterSets object.
        /// </summary>
        /// <param name="source">Base the new instance on this one.</param>
        public CharacterSets(CharacterSets source)
        {
            // Copies the two strings; a null source throws NullReferenceException.
            Default = source.Default;
            Maximum = source.Maximum;
        }
        
        /// <summary>
        /// Create a CharacterSets object.
        /// </summary>
        public CharacterSets()
        {
            // Starts with empty strings rather than null, so callers can use the values without a
            // null check.
            Default = string.Empty;
            Maximum = string.Empty;
        }

	}
}
