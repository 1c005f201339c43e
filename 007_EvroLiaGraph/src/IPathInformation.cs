/*
 * Path data that is extended by a node's data and costs and scored by total quality.
 */
namespace EvroLia.Graph
{
	public interface IPathInformation<TNodeData, TNodeCosts>
	{
		IPathInformation<TNodeData, TNodeCosts> GetInfoOfExtensionWith(TNodeData data, TNodeCosts costs);
		int GetTotalQuality();
	}
}
