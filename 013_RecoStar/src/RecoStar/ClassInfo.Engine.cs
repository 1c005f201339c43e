/*
 * Yields the engine class name, or empty when none is attached.
 */
using stdapi;
namespace RecoStar
{
	public partial class ClassInfo
	{
		public unsafe string ClassName => CObject.Target<CClass>(this.m_pClassInfo)?.Name ?? string.Empty;
	}
}
