/*
 * Layout-only struct: Size=8 matches the one long field, adding no padding.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IGeometry -- geometry
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IGeometry
	{
		long storage;
	}
}
