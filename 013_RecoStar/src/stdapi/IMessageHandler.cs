/*
 * Occupies eight bytes in sequential layout, marked as an unmanaged native type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IMessageHandler -- message handler
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IMessageHandler
	{
		long storage;
	}
}
