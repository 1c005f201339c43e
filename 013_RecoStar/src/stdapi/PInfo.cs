/*
 * Eight-byte struct marked native, exposing no readable fields to C#.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct PInfo
	{
		long storage;
	}
}
