/*
 * Abstract base for path finders on an adjacency-list graph: subclasses implement FindPaths and
 * store results in the protected _closedPaths list, which every accessor here reads directly. A
 * null list reads as zero paths when counted.
 */
using EvroLia.Messaging;
using System;
using System.Collections.Generic;
using System.IO;

namespace EvroLia.Graph
{
    public abstract class PathFinder_IndexBased<TNodeData, TNodeCosts, TPathInformation> : IPathFinder<TNodeData, TNodeCosts, TPathInformation>
        where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
    {
        public abstract void FindPaths();

		/// <summary>
		/// Hands out the list object itself, so callers see later changes, and get null while
		/// _closedPaths is unassigned.
		/// </summary>
		public IEnumerable<IPath<TNodeData, TNodeCosts, TPathInformation>> GetResultPaths()
		{
			return _closedPaths;
		}

		public int GetNumberOfResultPaths()
		{
			if (_closedPaths != null)
				return _closedPaths.Count;

            return 0;
        }

		public Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> GetPathAlternative(int i)
		{
			if (_closedPaths != null)
				return (_closedPaths[i]);

			// An unassigned list throws the same exception type that List<T> raises for an
			// out-of-range i.
			throw new ArgumentOutOfRangeException();
        }

		public void QuickPrint()
		{
			// The writer opens in append mode, so output from earlier calls stays in the file.
			StreamWriter tempoFileStreamWriter= new StreamWriter("..\\..\\TestGraph.txt", true);
            int pathCounter = 0;
            // Each path prints as "Suggestion n" followed by one node index per line, to both the
            // console and the file.
            foreach (Path_IndexBased<TNodeData, TNodeCosts, TPathInformation> path in _closedPaths)
			{
				List<int> pathSequence = path.GetPathAsIndexSequence();
                Console.WriteLine();
                tempoFileStreamWriter.WriteLine();

				Console.WriteLine("Suggestion {0}:\n", pathCounter);
				tempoFileStreamWriter.WriteLine("Suggestion {0}:\n", pathCounter);
                foreach (int i in pathSequence)
				{
					Console.WriteLine(" {0}", i);
  					tempoFileStreamWriter.WriteLine(" {0}", i);

				}
				pathCounter++;
			}
			tempoFileStreamWriter.Close();

		}

		protected List<Path_IndexBased<TNodeData, TNodeCosts, TPathInformation>> _closedPaths;
		protected IDirectedGraph_AdjacencyList<TNodeData, TNodeCosts> _Graph;


    }
}
