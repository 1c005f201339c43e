/*
 * Internal contract for path finders: FindPaths runs the search and fills the results, whose paths
 * and count are read afterwards.
 */
using System.Collections.Generic;

namespace EvroLia.Graph
{
	internal interface IPathFinder<TNodeData, TNodeCosts, TPathInformation> where TPathInformation : IPathInformation<TNodeData, TNodeCosts>, new()
	{
		void FindPaths();
		IEnumerable<IPath<TNodeData, TNodeCosts, TPathInformation>> GetResultPaths();
		int GetNumberOfResultPaths();
	}
}
