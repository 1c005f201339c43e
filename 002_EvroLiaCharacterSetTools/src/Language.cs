namespace EvroLia.CharacterSetTools
{
    /// <summary>
    /// The languages whose fonts LanguageData knows.
    /// </summary>
    public enum Language
    {
        ChineseSimplified,
        ChineseTraditional,
        ChineseTraditionalHK,
        Japanese,
        Korean,
        Greek
    }
}
