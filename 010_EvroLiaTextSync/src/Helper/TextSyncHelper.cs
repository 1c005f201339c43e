/*
 * Empty internal class deriving from TextSynchronizer that adds no members.
 */
using EvroLia.Geometry;

namespace EvroLia.TextSync.Helper
{
	class TextSyncHelper  : TextSynchronizer
	{
	}
}
