/*
 * Fixed start and end node indices and a node count limit.
 */
namespace EvroLia.Graph
{
	public static class Constants
	{
		public const int StartNodeIndex = 0;
		public const int EndNodeIndex = 1;
		public const int MaxNodesCount = 100;
	}
}
