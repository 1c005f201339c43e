/*
 * Same eight-byte single-long layout as PInfo, under a different type name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct PObject
	{
		long storage;
	}
}
