namespace RecoStar
{
	public sealed partial class GlobalFunctions
	{
		/// <summary>
		/// append adds path to the engine's library search path instead of replacing it.
		/// </summary>
		public static bool ChangeLibraryPath(string path, bool append)
		{
			return NativeMethods.ChangeLibraryPath(path, append);
		}

		public static string QueryLibraryPath()
		{
			return NativeMethods.LibraryPath;
		}

		public static bool LoadLibrary(string libraryName)
		{
			return NativeMethods.LoadLibrary(libraryName);
		}
	}
}
