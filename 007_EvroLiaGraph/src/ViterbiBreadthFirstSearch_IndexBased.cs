/*
 * Finds one best path from the start node to node 1 by breadth-first expansion with per-node
 * pruning. Each round extends the surviving paths by one edge. An extension survives only if it is
 * the first to reach its node or has a strictly higher total quality than that node's current
 * best. Survivors are recorded per node and expanded further unless they ended at node 1. The best
 * path recorded for node 1 becomes the single result.
 */
using System.Collections.Generic;
using EvroLia.Messaging;

namespace EvroLia.Graph
{
    public class ViterbiBreadthFirstSearch_IndexBased<TNodeData, TNodeCosts, TPathInformation> : PathFinder_IndexBased<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        public ViterbiBreadthFirstSearch_IndexBased(IDirectedGraph_AdjacencyList<TNodeData, TNodeCosts> graph)
        {
            _closedPaths = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
            _Graph = graph;
        }

        public override void FindPaths()
        {
            int breadthFirstRuns = 0;
            // One slot per node index, removed slots included, holding the best path found so far
            // to that node.
            var viterbiPaths = new Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>[_Graph.GetTotalNumberOfNodes()];
            viterbiPaths[0] = null;

            var activePaths = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
            Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> path = new Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>(_Graph);
            activePaths.Add(path);

            // Reused across rounds and cleared at the end of each round.
            var oldPathsOfThisIteration = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
            while (activePaths.Count > 0)
            {
                // A path without repeated nodes has at most one edge per node, so more rounds than
                // there are nodes signal a cycle and abort.
                if (breadthFirstRuns > viterbiPaths.Length)
                {
                    throw new Hint(HintType.InternalContradiction);
                }
                breadthFirstRuns++;
                foreach (var oldPath in activePaths)
                {
                    var successors = _Graph.GetSuccessors(oldPath.Extension);
                    foreach (var successorIndex in successors)
                    {
                        Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> extendedPath = oldPath.Extend(successorIndex);
                        oldPathsOfThisIteration.Add(extendedPath);
                    }
                }

                activePaths.Clear();

					//find new Viterbi paths
                foreach (var oldPath in oldPathsOfThisIteration)
                {
                    bool isViterbiPath = false;
                    // The first path to reach a node wins. On a tie the older path stays, so a
                    // node is expanded again only after a strict improvement.
                    if (viterbiPaths[oldPath.Extension] == null)
                    {
                        isViterbiPath = true;
                    }
                    else if (oldPath != null)
                    {
                        TPathInformation viterbiPathInfo = viterbiPaths[oldPath.Extension].Infos;

                        if (viterbiPathInfo.GetTotalQuality() < oldPath.Infos.GetTotalQuality())
                        {
                            isViterbiPath = true;
                        }
                    }

                    if (isViterbiPath)
                    {
                        viterbiPaths[oldPath.Extension] = oldPath;

                        // Paths ending at node 1 are recorded but not extended.
                        if (oldPath.Extension != 1)
                            activePaths.Add(oldPath);
                    }
                }

                oldPathsOfThisIteration.Clear();
            }

            // If node 1 was never reached, its slot is still null and null is what gets added.
            _closedPaths.Add(viterbiPaths[1]);
        }
    }
}
