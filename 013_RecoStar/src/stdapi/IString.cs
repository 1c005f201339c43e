/*
 * Holds eight fixed bytes, so no variable-length text is stored inline.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IString -- string
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IString
	{
		long storage;
	}
}
