using System.Collections.Generic;

namespace EvroLia.Graph
{
    /// <summary>
    /// Base for path finders that work on node references; FindPaths is expected to fill
    /// _closedPaths, which every accessor here reads.
    /// </summary>
    public abstract class PathFinder_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> : IPathFinder<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        public abstract void FindPaths();

        public IEnumerable<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> GetResultPaths()
        {
            return _closedPaths;
        }

        IEnumerable<IPath<TNodeData, TNodeCosts, TPathInformation>> IPathFinder<TNodeData, TNodeCosts, TPathInformation>.GetResultPaths()
        {
            return _closedPaths;
        }

        public int GetNumberOfResultPaths()
        {
            if (_closedPaths != null)
                return _closedPaths.Count;

            return 0;
        }

        /// <summary>
        /// The data sequence of each result path, in the order of _closedPaths. The result is a
        /// List, which callers rely on to index it.
        /// </summary>
        public IEnumerable<List<TNodeData>> GetResultDataPaths()
        {
            var dataPaths = new List<List<TNodeData>>();
            foreach (Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> path in _closedPaths)
                dataPaths.Add(path.GetPathAsDataSequence());
            return dataPaths;
        }

        protected List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> _closedPaths;
        protected IDirectedGraph_ReferenceBased<TNodeData, TNodeCosts> _Graph;
    }
}
