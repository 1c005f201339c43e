/*
 * Searches for paths from the graph's start to its End node by growing all active paths one edge
 * per round. Every extension of every active path is passed to SortPathIntoLimitedList together
 * with a fresh candidate list for that round. The candidates that end at End go into _closedPaths
 * through the same method, and the rest become the next round's active paths. The search stops
 * when no active path is left, and it throws a Hint when the rounds exceed the graph's node count.
 */
using System.Collections.Generic;
using EvroLia.Messaging;

namespace EvroLia.Graph
{
    public class BeamSearch_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> : PathFinderWithRestrictedNumberOfPaths_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        /// <summary>
        /// The stored path limit, result list and graph are the only state that FindPaths reads
        /// across calls.
        /// </summary>
        public BeamSearch_ReferenceBased(int maxPathNumber, IDirectedGraph_ReferenceBased<TNodeData, TNodeCosts> graph)
        {
            _MaxPathNumber = maxPathNumber;
            _closedPaths = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
            _Graph = graph;
        }

        public override void FindPaths()
        {
            int breadthFirstRuns = 0;
            int totalNumberOfNodes = _Graph.GetTotalNumberOfNodes();
            var activePaths = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
            // A single seed path built from the graph alone; every later path is derived from it
            // through Extend.
            Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> path = new Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>(_Graph);
            activePaths.Add(path);

            while (activePaths.Count > 0)
            {
                // The check runs before the increment, so a graph of 5 nodes allows rounds 1 to 6,
                // and the seventh sees 6 > 5 and throws. Paths that long must revisit a node, so
                // this ends the loop on cyclic graphs.
                if (breadthFirstRuns > totalNumberOfNodes)
                {
                    throw new Hint(HintType.InternalContradiction);
                }
                breadthFirstRuns++;

                // A new list each round, so candidates from different rounds are never ranked
                // against each other.
                var oldPathsOfThisIteration = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
                foreach (var oldPath in activePaths)
                {
                    int numberOfExtensions = oldPath.Extension.Successors.Count;
                    for (int i = 0; i < numberOfExtensions; i++)
                    {
                        // A path whose extension has no successors adds nothing here and so drops
                        // out of the search.
                        Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> extendedPath = oldPath.Extend(oldPath.Extension.Successors[i]);
                        SortPathIntoLimitedList(extendedPath, oldPathsOfThisIteration);
                    }
                }

					//erase temporary paths
                activePaths.Clear();

					//look for new finished paths
                foreach (var oldPath in oldPathsOfThisIteration)
                {
                    // This compares node references. Finished paths compete for places in
                    // _closedPaths, and unfinished ones are carried on as they are.
                    if (oldPath.Extension == _Graph.End)
                        SortPathIntoLimitedList(oldPath, _closedPaths);
                    else
                        activePaths.Add(oldPath);
                }
            }
        }
    }
}
