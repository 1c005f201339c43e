/*
 * Takes sixteen bytes through Size=16, twice its single long field's eight bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapiprofiler
{
	// CProfilePoint -- profiling point
	[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass]
	unsafe struct CProfilePoint {
		long storage;
	}
}
