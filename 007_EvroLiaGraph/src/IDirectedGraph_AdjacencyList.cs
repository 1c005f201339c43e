/*
 * Index-based directed graph whose nodes carry data and costs, read back by index.
 */
namespace EvroLia.Graph
{
	public interface IDirectedGraph_AdjacencyList<TData, TCosts> : IDirectedGraph_IndexBased, IGraph
	{
		int AddNode(TData data, TCosts costs);
		TData GetData(int index);
		TCosts GetCosts(int index);
	}
}
