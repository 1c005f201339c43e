/*
 * Holds one node of a directed graph addressed by reference: data fixed at construction, costs
 * that may change, and the live lists of nodes linked before and after it.
 */
using System.Collections.Generic;

namespace EvroLia.Graph
{
    /// <summary>
    /// Node of a reference-based directed graph. Both neighbour lists exist from construction, so
    /// graphs and searches use them without null checks.
    /// </summary>
    public class DirectedGraph_ReferenceBased_Node<TData, TCosts> : IDirectedGraph_ReferenceBased_Node<TData, TCosts>
    {
        /// <summary>
        /// Data and costs take their type defaults, e.g. null or 0.
        /// </summary>
        public DirectedGraph_ReferenceBased_Node() : this(default(TData), default(TCosts))
        {
        }

        public DirectedGraph_ReferenceBased_Node(TData data, TCosts costs)
        {
            _data = data;
            _costs = costs;
            _predecessors = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            _successors = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
        }

        public TData Data
        {
            get { return _data; }
        }

        public TCosts Costs
        {
            get { return _costs; }
            set { _costs = value; }
        }

        /// <summary>
        /// Returns the live list, so adding to it changes this node; linking two nodes means adding
        /// to one's Successors and the other's Predecessors.
        /// </summary>
        public List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> Predecessors
        {
            get { return _predecessors; }
        }

        public List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> Successors
        {
            get { return _successors; }
        }

        /// <summary>
        /// Contains scans the list and compares with Equals, which means by reference unless the
        /// node type overrides it.
        /// </summary>
        public bool HasPredecessor(IDirectedGraph_ReferenceBased_Node<TData, TCosts> other)
        {
            return _predecessors.Contains(other);
        }

        public bool HasSuccessor(IDirectedGraph_ReferenceBased_Node<TData, TCosts> other)
        {
            return _successors.Contains(other);
        }

        #region fields
        private readonly TData _data;
        private TCosts _costs;
        private readonly List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> _predecessors;
        private readonly List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> _successors;
        #endregion fields
    }
}
