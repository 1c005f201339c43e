using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace stdapi
{
	// IBlob -- a block of bytes, as the engine's results
	[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass]
	unsafe struct IBlob
	{
		long storage;
	}
}
