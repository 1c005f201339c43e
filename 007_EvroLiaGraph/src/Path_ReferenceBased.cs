using System.Collections.Generic;

namespace EvroLia.Graph
{
    /// <summary>
    /// Path through a reference-based graph, starting at its Start node. Extending a path returns
    /// a new path that points back to this one, so paths sharing a prefix share its nodes.
    /// </summary>
    public class Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> : IPath<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        public Path_ReferenceBased(IDirectedGraph_ReferenceBased<TNodeData, TNodeCosts> graph)
        {
            _graph = graph;
            _extension = graph.Start;
            _infos = new TPathInformation();
        }

        private Path_ReferenceBased(Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> previous, IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts> extension)
        {
            _graph = previous._graph;
            _previous = previous;
            _extension = extension;
            _infos = (TPathInformation)previous._infos.GetInfoOfExtensionWith(extension.Data, extension.Costs);
        }

        /// <summary>
        /// The path's last node.
        /// </summary>
        public IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts> Extension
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
        public Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> Extend(IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts> node)
        {
            return new Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>(this, node);
        }

        /// <summary>
        /// Data of the nodes after Start, in path order; End, which holds no data, is left out.
        /// </summary>
        public List<TNodeData> GetPathAsDataSequence()
        {
            var sequence = new List<TNodeData>();
            for (var path = this; path._previous != null; path = path._previous)
            {
                if (path._extension != _graph.End)
                    sequence.Insert(0, path._extension.Data);
            }
            return sequence;
        }

        #region fields
        private readonly IDirectedGraph_ReferenceBased<TNodeData, TNodeCosts> _graph;
        private readonly Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> _previous;
        private readonly IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts> _extension;
        private readonly TPathInformation _infos;
        #endregion fields
    }
}
