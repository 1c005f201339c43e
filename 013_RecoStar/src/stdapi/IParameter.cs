/*
 * Reserves eight bytes, sequentially laid out, for a native type without members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IParameter -- parameter
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IParameter
	{
		long storage;
	}
}
