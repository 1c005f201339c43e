/*
 * Sixteen-byte unmanaged block; storage spans bytes zero to seven only.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdtk0
{
	[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass]
	unsafe struct NativeBlockA
	{
		long storage;
	}
}
