/*
 * Opaque eight-byte struct standing for a native C++ class, handled through pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IClassInfo -- class information
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IClassInfo
	{
		long storage;
	}
}
