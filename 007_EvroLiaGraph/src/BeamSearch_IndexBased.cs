/*
 * Searches the index-based graph from the start node one level at a time. Each round extends every
 * open path by each successor of its last node. Extended paths are ranked into a limited list
 * through the base class. Those reaching the end node go into the closed results and the rest stay
 * open. The search stops when no open paths remain.
 */
using System.Collections.Generic;
using EvroLia.Messaging;

namespace EvroLia.Graph
{
	public class BeamSearch_IndexBased<TNodeData, TNodeCosts, TPathInformation> : PathFinderWithRestrictedNumberOfPaths_IndexBased<TNodeData, TNodeCosts, TPathInformation> where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
	{
		public BeamSearch_IndexBased(int maxPathNumber, IDirectedGraph_AdjacencyList<TNodeData, TNodeCosts> graph)
		{
			this._MaxPathNumber = maxPathNumber;
			this._closedPaths = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
			this._Graph = graph;
		}
		public override void FindPaths()
		{
			int breadthFirstRuns = 0;
			int totalNumberOfNodes = this._Graph.GetTotalNumberOfNodes();
			List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>> openPaths = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
			Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> startPath = new Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>(this._Graph);
			openPaths.Add(startPath);
			List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>> extendedPaths = new List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>>();
			while (openPaths.Count > 0)
			{
				// Every round lengthens each open path by one node, so more rounds than nodes
				// means some path repeats a node; this is reported as an internal contradiction.
				if (breadthFirstRuns > totalNumberOfNodes)
				{
					throw new Hint(HintType.InternalContradiction);
				}
				breadthFirstRuns++;
				foreach (Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> path in openPaths)
				{
					ICollection<int> successors = this._Graph.GetSuccessors(path.Extension);
					foreach (int successor in successors)
					{
						Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> extendedPath = path.Extend(successor);
						base.SortPathIntoLimitedList(extendedPath, extendedPaths);
					}
				}
				openPaths.Clear();
				foreach (Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> candidate in extendedPaths)
				{
					// Index 1 is Constants.EndNodeIndex; paths that reach the end are closed and
					// never extended.
					if (candidate.Extension == 1)
					{
						base.SortPathIntoLimitedList(candidate, this._closedPaths);
					}
					else
					{
						openPaths.Add(candidate);
					}
				}
				// Emptied so the next round's limited ranking starts fresh.
				extendedPaths.Clear();
			}
		}
	}
}
