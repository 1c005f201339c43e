/*
 * Contract for a directed graph handled through node objects rather than indices. It has fixed
 * Start and End nodes. New nodes are inserted relative to existing ones, each insert method
 * returning the node it creates.
 */
namespace EvroLia.Graph
{
	public interface IDirectedGraph_ReferenceBased<TData, TCosts> : IGraph
	{
		/// <summary>
		/// The Viterbi search begins its paths at Start and takes its single result from the best
		/// path ending at End.
		/// </summary>
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> Start
		{
			get;
		}
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> End
		{
			get;
		}
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor);
		/// <summary>
		/// Same as above but without a costs argument.
		/// </summary>
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor);
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor);
		/// <summary>
		/// Same as above but without a costs argument.
		/// </summary>
		IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor);
		void AddEdge(IDirectedGraph_ReferenceBased_Node<TData, TCosts> startNode, IDirectedGraph_ReferenceBased_Node<TData, TCosts> endNode);
		void RemoveEdge(IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeStart, IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeEnd);
		void RemoveNode(IDirectedGraph_ReferenceBased_Node<TData, TCosts> waste);
		/// <summary>
		/// The breadth-first path finders cap their number of rounds at a graph's node total.
		/// </summary>
		int GetTotalNumberOfNodes();
	}
}
