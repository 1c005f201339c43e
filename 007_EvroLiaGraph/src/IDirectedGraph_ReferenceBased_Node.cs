using System.Collections.Generic;

namespace EvroLia.Graph
{
	/// <summary>
	/// A node of the reference-based graph exposing its data, settable costs and neighbour lists in
	/// both directions.
	/// </summary>
	public interface IDirectedGraph_ReferenceBased_Node<TData, TCosts>
	{
		TData Data
		{
			get;
		}
		TCosts Costs
		{
			get;
			set;
		}
		List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> Predecessors
		{
			get;
		}
		/// <summary>
		/// The Viterbi search extends paths by iterating this list.
		/// </summary>
		List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> Successors
		{
			get;
		}
		bool HasPredecessor(IDirectedGraph_ReferenceBased_Node<TData, TCosts> other);
		bool HasSuccessor(IDirectedGraph_ReferenceBased_Node<TData, TCosts> other);
	}
}
