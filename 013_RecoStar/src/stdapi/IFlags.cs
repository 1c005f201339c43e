/*
 * Eight-byte value whose single private long fills the declared size exactly.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IFlags -- flags
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFlags
	{
		long storage;
	}
}
