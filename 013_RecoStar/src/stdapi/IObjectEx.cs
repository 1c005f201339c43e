/*
 * Same eight-byte private-long layout as IObject, declared as a separate type.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IObjectEx -- general object
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IObjectEx
	{
		long storage;
	}
}
