/*
 * Eight bytes of native storage with sequential layout and no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IStream -- stream
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	struct IStream
	{
		long storage;
	}
}
