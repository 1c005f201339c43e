/*
 * Eight bytes of native storage; no field is readable from C#.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IInfo -- information about object
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IInfo
	{
		long storage;
	}
}
