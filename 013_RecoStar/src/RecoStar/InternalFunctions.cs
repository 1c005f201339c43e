/*
 * Static pass-throughs to GlobalFunctions for loading a native library and for reading or changing
 * the library path. The private constructor means the class is only used through its static
 * members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
namespace RecoStar
{
	public sealed partial class InternalFunctions
	{
		private InternalFunctions()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool LoadLibrary(string libraryName)
		{
			return GlobalFunctions.LoadLibrary(libraryName);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool SetLibraryPath(string path, [MarshalAs(UnmanagedType.U1)] bool append)
		{
			return GlobalFunctions.ChangeLibraryPath(path, append);
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public static string GetLibraryPath()
		{
			return GlobalFunctions.QueryLibraryPath();
		}
	}
}
