using System.Collections.Generic;

namespace EvroLia.Graph
{
    /// <summary>
    /// Path through an index-based graph, starting at the start node. Extending a path returns a
    /// new path that points back to this one, so paths sharing a prefix share its nodes.
    /// </summary>
    public class Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> : IPath<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        public Path_IndexBased(IDirectedGraph_AdjacencyList<TNodeData, TNodeCosts> graph)
        {
            _graph = graph;
            _extension = Constants.StartNodeIndex;
            _infos = new TPathInformation();
        }

        private Path_IndexBased(Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> previous, int extension)
        {
            _graph = previous._graph;
            _previous = previous;
            _extension = extension;
            _infos = (TPathInformation)previous._infos.GetInfoOfExtensionWith(_graph.GetData(extension), _graph.GetCosts(extension));
        }

        /// <summary>
        /// Index of the path's last node.
        /// </summary>
        public int Extension
        {
            get { return _extension; }
        }

        public TPathInformation Infos
        {
            get { return _infos; }
        }

        /// <summary>
        /// Returns this path lengthened by the given node; this path stays as it is.
        /// </summary>
        public Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> Extend(int nodeIndex)
        {
            return new Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>(this, nodeIndex);
        }

        /// <summary>
        /// Indices of the nodes after the start node, in path order; the end node is left out.
        /// </summary>
        public List<int> GetPathAsIndexSequence()
        {
            var sequence = new List<int>();
            for (var path = this; path._previous != null; path = path._previous)
            {
                if (path._extension != Constants.EndNodeIndex)
                    sequence.Insert(0, path._extension);
            }
            return sequence;
        }

        #region fields
        private readonly IDirectedGraph_AdjacencyList<TNodeData, TNodeCosts> _graph;
        private readonly Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> _previous;
        private readonly int _extension;
        private readonly TPathInformation _infos;
        #endregion fields
    }
}
