/*
 * Eight-byte unmanaged block; copies move all eight bytes as one long.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IOperator -- operator
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IOperator
	{

		long storage;
	}
}
