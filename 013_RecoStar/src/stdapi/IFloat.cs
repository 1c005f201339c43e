/*
 * Eight raw bytes; C# code sees a long, not a floating-point number.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IFloat -- floating point value
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFloat
	{
		long storage;
	}
}
