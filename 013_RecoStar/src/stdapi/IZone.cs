/*
 * Declares an eight-byte unmanaged layout holding one private long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IZone -- zone
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IZone
	{
		long storage;
	}
};
