/*
 * Native-typed struct fixed at eight bytes by its layout attribute.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IProject -- project
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IProject
	{
		long storage;
	}

}
