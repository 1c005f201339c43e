/*
 * Eight-byte struct with no members beyond its private storage long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IObject -- general object
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	struct IObject
	{
		long storage;
	}
}
