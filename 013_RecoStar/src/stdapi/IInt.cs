/*
 * Eight-byte native value kept as a private long, not as an int.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IInt -- integer
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	struct IInt
	{
		long storage;
	}
}
