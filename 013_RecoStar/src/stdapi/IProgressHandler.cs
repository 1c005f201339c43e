/*
 * Eight-byte native value declaring no methods, only a private long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IProgressHandler -- progress handler
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IProgressHandler
	{
		long storage;
	}
}
