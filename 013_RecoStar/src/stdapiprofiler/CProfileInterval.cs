/*
 * Eight-byte native block, half the size of CProfilePoint in this namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapiprofiler
{
	// CProfileInterval -- profiling interval
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct CProfileInterval {
		long storage;
	}
}
