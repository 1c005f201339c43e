/*
 * Holds eight bytes as one long, with no coordinate fields exposed.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IPosition -- position
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IPosition
	{
		long storage;
	}
}
