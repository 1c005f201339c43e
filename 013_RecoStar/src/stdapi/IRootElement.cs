/*
 * Eight-byte unmanaged struct; the attribute and field agree on size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IRootElement
	{
		long storage;
	}
}
