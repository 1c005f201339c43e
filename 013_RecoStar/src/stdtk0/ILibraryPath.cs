/*
 * Eight bytes of native storage, not a path string held inline.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdtk0
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct ILibraryPath
	{
		long storage;
	}

}
