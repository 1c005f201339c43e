/*
 * Finds one best path from the graph's Start to its End with a Viterbi-style breadth-first search.
 * Each round extends every open path by each successor of its last node. For each reached node
 * only the candidate with the highest total quality so far is kept. A candidate that beats the
 * stored path replaces it and, unless it ends at End, stays open for the next round; weaker
 * candidates are dropped. When no open paths remain, the stored best path to End becomes the only
 * closed result.
 */
using System.Collections.Generic;
using EvroLia.Messaging;

namespace EvroLia.Graph
{
	public class ViterbiBreadthFirstSearch_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> : PathFinder_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
	{
		public ViterbiBreadthFirstSearch_ReferenceBased(DirectedGraph_ReferenceBased_WithNodeList<TNodeData, TNodeCosts> graph)
		{
			this._closedPaths = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
			this._Graph = graph;
		}
		public override void FindPaths()
		{
			int breadthFirstRuns = 0;
			int totalNumberOfNodes = this._Graph.GetTotalNumberOfNodes();
			Dictionary<IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts>, Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> bestPathTo = new Dictionary<IDirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts>, Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
			// A null entry means no path to that node has been recorded yet.
			bestPathTo.Add(this._Graph.Start, (Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>)null);
			List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> openPaths = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
			Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> startPath = new Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>(this._Graph);
			openPaths.Add(startPath);
			List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>> extendedPaths = new List<Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>>();
			while (openPaths.Count > 0)
			{
				// Every round lengthens each open path by one node, so more rounds than nodes
				// means some path repeats a node; this is reported as an internal contradiction.
				if (breadthFirstRuns > totalNumberOfNodes)
				{
					throw new Hint(HintType.InternalContradiction);
				}
				breadthFirstRuns++;
				foreach (Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> path in openPaths)
				{
					foreach (DirectedGraph_ReferenceBased_Node<TNodeData, TNodeCosts> successor in path.Extension.Successors)
					{
						Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> extendedPath = path.Extend(successor);
						extendedPaths.Add(extendedPath);
					}
				}
				openPaths.Clear();
				foreach (Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation> candidate in extendedPaths)
				{
					bool isBetter = false;
					// A node reached for the first time gets a null entry, so the candidate below
					// is accepted.
					if (!bestPathTo.ContainsKey(candidate.Extension))
					{
						bestPathTo.Add(candidate.Extension, (Path_ReferenceBased<TNodeData, TNodeCosts, TPathInformation>)null);
					}
					if (bestPathTo[candidate.Extension] == null)
					{
						isBetter = true;
					}
					else
					{
						if (candidate != null)
						{
							TPathInformation infos = bestPathTo[candidate.Extension].Infos;
							// Only strictly higher quality replaces the stored path: with stored 5
							// and candidate 5, the earlier path stays.
							if (infos.GetTotalQuality() < candidate.Infos.GetTotalQuality())
							{
								isBetter = true;
							}
						}
					}
					if (isBetter)
					{
						bestPathTo[candidate.Extension] = candidate;
						// Reference comparison; a path ending at End is recorded but not extended.
						if ((object)candidate.Extension != (object)this._Graph.End)
						{
							openPaths.Add(candidate);
						}
					}
				}
				extendedPaths.Clear();
			}
			// If no path ever reached End there is no key for it, and the Dictionary indexer
			// throws KeyNotFoundException.
			this._closedPaths.Add(bestPathTo[this._Graph.End]);
		}
	}
}
