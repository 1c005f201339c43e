/*
 * Reserves eight sequential bytes standing for a native type, exposing no members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IFile -- file
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IFile
	{
		long storage;
	}
}
