/*
 * Marked unmanaged type of eight bytes, contents hidden behind a private field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IFolder -- folder
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFolder
	{
		long storage;
	}

}
