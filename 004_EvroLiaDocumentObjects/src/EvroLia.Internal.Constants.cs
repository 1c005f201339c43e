namespace EvroLia.Internal
{
    /// <summary>
    /// The version numbers that EvroLia_GlobalAssemblyInfo.cs gives the assembly.
    /// </summary>
    internal static class Constants
    {
        public const string BUILD_VERSION = "1.0.0.0";
        public const string FILE_VERSION = "1.0.0.0";
    }
}
