/*
 * Identical sixteen-byte layout to NativeBlockA, declared as a distinct type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdtk0
{
	[StructLayout(LayoutKind.Sequential, Size=16), NativeCppClass]
	unsafe struct NativeBlockB
	{
		long storage;
	}

}
