/*
 * Shared graph contract: breadth- and depth-first data enumeration and an emptiness check.
 */
using System.Collections;

namespace EvroLia.Graph
{
	public interface IGraph
	{
		IEnumerable BreadthFirstDataIterator();
		IEnumerable DepthFirstDataIterator();
		bool IsEmpty();
	}
}
