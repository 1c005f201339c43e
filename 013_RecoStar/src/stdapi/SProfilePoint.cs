/*
 * Sixteen bytes reserved; the long fills only the first eight of them.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// Profiling point.
	[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass]
	struct SProfilePoint
	{
		long storage;
	};
}
