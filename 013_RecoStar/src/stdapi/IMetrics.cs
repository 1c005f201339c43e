/*
 * Opaque eight-byte block whose private long sets its size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IMetrics -- metrics
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IMetrics
	{
		long storage;
	}
}
