using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IFileList -- file list
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFileList
	{
		/// <summary>
		/// Sequential layout with eight bytes matches the native list's footprint.
		/// </summary>
		long storage;
	}
	// IFileListItem -- file list item
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFileListItem
	{
		/// <summary>
		/// Each item placeholder also occupies exactly eight bytes, like its list.
		/// </summary>
		long storage;
	}
}
