/*
 * Contract for a directed graph whose nodes are addressed by int indices. It covers editing edges
 * and nodes and separate counts of total, active and removed nodes. It also covers neighbour
 * queries, cycle checking and topological sorting.
 */
using System.Collections;
using System.Collections.Generic;

namespace EvroLia.Graph
{
	public interface IDirectedGraph_IndexBased : IGraph
	{
		void AddEdge(int index1, int index2);
		void RemoveEdge(int index1, int index2);
		void RemoveNode(int wasteIndex);
		int GetTotalNumberOfNodes();
		int GetNumberOfActiveNodes();
		int GetNumberOfRemovedNodes();
		int GetNumberOfPredecessors(int index);
		int GetNumberOfSuccessors(int index);
		ICollection<int> GetPredecessors(int index);
		ICollection<int> GetSuccessors(int index);
		bool HasPredecessor(int index1, int index2);
		bool HasSuccessor(int index1, int index2);
		List<int> GetUnconnectedNodes();
		bool IsCycleFree();
		/// <summary>
		/// Returns success as a bool and fills the given list with the sorted indices.
		/// </summary>
		bool TopSort(List<int> sortedList);
		IEnumerable LinearActiveNodeIterator();
		void QuickPrint();
	}
}
