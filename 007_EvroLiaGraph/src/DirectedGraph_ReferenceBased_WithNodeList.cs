using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using EvroLia.Messaging;

namespace EvroLia.Graph
{
    /// <summary>
    /// Reference Based Graph. Nodes can also be addressed via index. Translation index &lt;-&gt; reference is possible.
    /// </summary>
    /// <typeparam name="TData">Type of data in the Node</typeparam>
    /// <typeparam name="TCosts">Type of the cost of the Node</typeparam>
    public class DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts> : DirectedGraph_ReferenceBased<TData, TCosts>
    {

        #region Construction/Destruction

        /// <summary>
        /// Creates a graph with start and end node.
        /// </summary>
        public DirectedGraph_ReferenceBased_WithNodeList()
        {
            // Start and End always take slots 0 and 1, which is why the index-based loops below
            // begin at 2.
            _nodes = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            _nodes.Add(_start);
            _nodes.Add(_end);
        }

        /// <summary>
        /// Copy constructor. Generates a shallow copy.
        /// </summary>
        /// <param name="other">Graph which should be copied</param>
        public DirectedGraph_ReferenceBased_WithNodeList(DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts> other): base((DirectedGraph_ReferenceBased_Node<TData, TCosts>)other.Start, (DirectedGraph_ReferenceBased_Node<TData, TCosts>)other.End)
        {
            // Start, End and every node are shared with other; only the list holding them is new,
            // so edge changes show up in both graphs.
            _nodes = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>(other._nodes);
        }

	    /// <summary>
	    /// Generates a Graph based on the lists of data and topology indices.
	    /// </summary>
	    /// <param name="data">data which should be used to populate graph nodes</param>
	    /// <param name="successorIndices">list describing the topology.</param>
	    /// <param name="indexTranslator">dictionary allowing to translate between the node indices in the successor list and the node list of the graph.</param>
	    public DirectedGraph_ReferenceBased_WithNodeList(IList<TData> data, List<int> successorIndices, out Dictionary<int, int> indexTranslator) : this()
        {
            // Builds the graph from the compact index list; the translator maps list indices to
            // positions in _nodes.
            GenerateGraphNodesFromIndexList(data, successorIndices, out indexTranslator);
        }

	    /// <summary>
	    /// Generates a Graph based on the lists of data and topology indices without returning information about the translation between node indices.
	    /// </summary>
	    /// <param name="data">data which should be used to populate graph nodes</param>
	    /// <param name="successorIndices">list describing the topology.</param>
	    public DirectedGraph_ReferenceBased_WithNodeList(IList<TData> data, List<int> successorIndices) : this()
        {
            Dictionary<int, int> notImportant;
            GenerateGraphNodesFromIndexList(data, successorIndices, out notImportant);
        }
        #endregion Construction/Destruction

        #region Copying
        /// <summary>
        /// Returns a deep copy of this graph.
        /// </summary>
        /// <returns>A deep copy of this graph.</returns>
        public DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts> Clone()
        {
            // Deep copy made by serialising to index lists and rebuilding; nodes not reachable
            // through the lists are not carried over.
            List<TData> data;
            List<int> successorIndices;
            GenerateDataAndIndexListFromGraphNodes(out data, out successorIndices);
            var indexTranslator = new Dictionary<int, int>();
            var graphNew = new DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts>(data, successorIndices, out indexTranslator);
            // The translator's key k stands for this graph's slot k + 1; each node's costs go to its copy.
            foreach (var pair in indexTranslator)
            {
                graphNew._nodes[pair.Value].Costs = _nodes[pair.Key + 1].Costs;
            }
            return graphNew;
        }
        #endregion Copying

        #region Modifiers
        /// <summary>
        /// Inserts a Node between predecessor and successor and ensures proper access by index.
        /// </summary>
        /// <param name="data">data of new Node</param>
        /// <param name="costs">costs of new Node</param>
        /// <param name="predecessor">Predecessor of new Node</param>
        /// <param name="successor">Successor of new Node</param>
        /// <returns>The new Node</returns>
	    public override IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor)
        {
			IDirectedGraph_ReferenceBased_Node<TData, TCosts> newNode = new DirectedGraph_ReferenceBased_Node<TData, TCosts>(data, costs);
            newNode.Predecessors.Add(predecessor);
            newNode.Successors.Add(successor);
            predecessor.Successors.Add(newNode);
            successor.Predecessors.Add(newNode); ;
			// Adding to _nodes keeps the new node reachable by index, unlike the base version.
			_nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Inserts a Node between a given predecessor and successor and ensures proper access by index.
        /// </summary>
        /// <param name="data">data of new Node</param>
        /// <param name="predecessor">Predecessor of new Node</param>
        /// <param name="successor">Successor of new Node</param>
        /// <returns>The new Node</returns>
	    public override IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor)
        {
            return InsertNodeBetween(data, default(TCosts), predecessor, successor);
        }

        /// <summary>
        /// Inserts a Node after a given predecessor and ensures proper access by index.
        /// </summary>
        /// <param name="data">data of the new Node</param>
        /// <param name="costs">Costs of the new Node</param>
        /// <param name="predecessor">Node after which a new Node should be inserted</param>
        /// <returns>The new Node</returns>
	    public override IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor)
        {
            var newNode = new DirectedGraph_ReferenceBased_Node<TData, TCosts>(data, costs);
            newNode.Predecessors.Add(predecessor);
            predecessor.Successors.Add(newNode);
			_nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Inserts a new Node without connecting it to the graph and ensures proper access by index.
        /// </summary>
        /// <param name="data">Data of the new Node</param>
        /// <param name="costs">Costs of the new Node</param>
        /// <returns>The new Node</returns>
        public IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNode(TData data, TCosts costs)
        {
            // A node that is not connected still gets an index, so it shows up in counts by index
            // but not in traversals.
            var newNode = new DirectedGraph_ReferenceBased_Node<TData, TCosts>(data, costs);
            _nodes.Add(newNode);
            return newNode;
        }

        /// <summary>
        /// Inserts a Node after a given predecessor without costs and ensures proper access by index.
        /// </summary>
        /// <param name="data">Data of the new Node.</param>
        /// <param name="predecessor">Node after which a new Node should be inserted.</param>
        /// <returns>The new Node.</returns>
	    public override IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor)
        {
            return InsertNodeAfter(data, default(TCosts), predecessor);
        }

        /// <summary>
        /// Inserts a new Node without connecting it to the graph and ensures proper access by index.
        /// </summary>
        /// <param name="data">Data of the new Node.</param>
        /// <returns>The new Node.</returns>
        public IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNode(TData data)
        {
            return InsertNode(data, default(TCosts));
        }
        #endregion Modifiers

        #region Access
        
	    /// <summary>
	    /// Get the node located at the given index.
	    /// </summary>
	    /// <param name="i">The wanted index.</param>
	    /// <returns>The node located at the given index.</returns>
	    public IDirectedGraph_ReferenceBased_Node<TData, TCosts> GetNode(int i)
        {
            return _nodes[i];
        }

        /// <summary>
        /// Counts every listed node, including Start, End and nodes that are not connected, unlike
        /// the base count that walks from Start.
        /// </summary>
        public override int GetTotalNumberOfNodes()
        {
            return _nodes.Count;
        }

	    /// <summary>
	    /// Gets the number of nodes that are connected to the graph.
	    /// </summary>
	    /// <returns>The number of nodes(without start/end) that are connected to the graph</returns>
	    public int GetNumberOfActiveDataNodes()
        {
            int nodeCounter = 0;
            // Any node with at least one successor is counted, even if nothing leads to it.
            for (int i = 2; i < _nodes.Count; i++)
            {
                if (_nodes[i].Successors.Count != 0)
                {
                    nodeCounter++;
                }
            }
            return nodeCounter;
        }

        /// <summary>
        /// Performs a search for all nodes that contain a given data.
        /// </summary>
        /// <param name="data">The data to search for</param>
        /// <returns>A list with all nodes that contain the data specified</returns>
        public List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> FindNodesWithData(TData data)
        {
            var result = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            int NodesCount = _nodes.Count;
            for (int i = 2; i < NodesCount; i++)
            {
                // Equals is called on the stored data, so a node whose Data is null throws here.
                if (_nodes[i].Data.Equals(data))
                {
                    result.Add(_nodes[i]);
                }
            }
            return result;
        }

	    /// <summary>
	    /// Performs a topological sort.
	    /// Warning! Overwrites the sortedList.
	    /// </summary>
	    /// <param name="sortedList">List to be filled with the data for sorted nodes.</param>
	    /// <returns>True if graph has been sorted; otherwise false.</returns>
	    public bool TopSort(List<int> sortedList)
        {
            // A new list made here is never returned to the caller, so pass a list to receive the
            // order; items are appended, not cleared.
            if (sortedList == null)
            {
                sortedList = new List<int>();
            }
            // Kahn's algorithm consumes predecessor lists, so it runs on a clone to leave this
            // graph unchanged.
            List<TData> data;
            List<int> successorIndices;
            Dictionary<int, int> indexTranslator;
            GenerateDataAndIndexListFromGraphNodes(out data, out successorIndices);
            var GraphCopy = new DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts>(data, successorIndices, out indexTranslator);
            var noPredecessorList = new List<int>();
            var addForIntersect  = new List<int>();
            int i;
            // Indices collected here refer to the clone's _nodes; the translator's key k stands for
            // this graph's slot k + 1, so each is mapped back before it is handed out. Start and End
            // hold slots 0 and 1 in both graphs and have no translator entry, so they pass unchanged.
            for (i = 0; i < GraphCopy._nodes.Count; i++)
            {
	            var copyNodesPredecessors = GraphCopy._nodes[i].Predecessors;
				if (copyNodesPredecessors != null)
                {
					if (copyNodesPredecessors.Count != 0)
                        continue;

	                noPredecessorList.Add(i);
                }
                else
                {
                    noPredecessorList.Add(i);
                }
            }
	        int j;
	        // Each entry is taken from the front and j is stepped back, so the list works as a
	        // queue that the helper keeps appending to.
	        for (j = 0; j < noPredecessorList.Count; j++)
            {
	            int currIndex = noPredecessorList[j];
	            sortedList.Add(currIndex < 2 ? currIndex : indexTranslator.First(t => t.Value == currIndex).Key + 1);
	            noPredecessorList.RemoveAt(j);
	            j--;
	            RemoveCurrentIndexAsPredecessorAndUpdateNoPredecessorList(GraphCopy,noPredecessorList, currIndex);
            }
            bool isTopSorted = true;
            // Any node that still has predecessors lies on a cycle or below one, so the sort
            // failed.
            foreach (var n in GraphCopy._nodes)
            {
	            if (n.Predecessors == null || n.Predecessors.Count == 0) continue;
	            isTopSorted = false;
	            break;
            }
            return isTopSorted;
        }

	    /// <summary>
	    /// Removes one edge from currentIndex out of each node's predecessor list; a node whose
	    /// list is emptied by this becomes ready.
	    /// </summary>
	    private void RemoveCurrentIndexAsPredecessorAndUpdateNoPredecessorList(DirectedGraph_ReferenceBased_WithNodeList<TData, TCosts> GraphCopy, List<int> noPredecessorList,int currentIndex)
        {
            for (int i = 0; i < GraphCopy._nodes.Count; i++)
            {
	            var g = GraphCopy._nodes[i].Predecessors;
				if (g == null || g.Count <= 0) continue;

	            for (int j = 0; j < g.Count; j++)
	            {
		            if (g[j] != GraphCopy._nodes[currentIndex]) continue;

		            g.RemoveAt(j);
		            break;
	            }
	            // Checked only after a removal, because nodes that were already empty were skipped
	            // by the continue above and never re-added.
	            if (g.Count == 0)
		            noPredecessorList.Add(i);
            }
        }

	    /// <summary>
	    /// Checks the graph for cycles.
	    /// </summary>
	    /// <returns>True if graph does not include cycles; otherwise false.</returns>
	    public bool IsCycleFree()
        {
            // A throwaway list: only the success of the topological sort matters here.
            var list = new List<int>();
            return TopSort(list);
        }

        /// <summary>
        /// Creates iterator for iterating through data, ordered by list index.
        /// Jumps over empty nodes.
        /// </summary>
        /// <returns>Iterator for iterating through data, ordered by list index.</returns>
        public IEnumerable LinearActiveNodeIterator()
        {
            for (int i = 2; i < _nodes.Count; i++)
            {
                // Skips Start, End, and any node with no incoming or no outgoing edge.
                if (_nodes[i].Successors.Count == 0 || _nodes[i].Predecessors.Count == 0) continue;

                yield return _nodes[i].Data;
            }
        }

	    /// <summary>
	    /// Compares the nodeRef with the nodes in the list and returns the corresponding index.
	    /// </summary>
	    /// <param name="nodeRef">Node in the graph to search.</param>
	    /// <returns>Index of node.</returns>
	    public int GetListIndex(IDirectedGraph_ReferenceBased_Node<TData, TCosts> nodeRef)
        {
            // Returns -1 when the node is not in the list; the comparison is by reference.
            int counter = -1;
            int max = _nodes.Count;
            int i;
            for (i=0;i<max; i++)
            {
                if (_nodes[i] == nodeRef)
                {
                    counter = i;
                    break;
                }   
            }
            return counter;
        }
        #endregion Access

        #region Serialization

        /// <summary>
        /// Translates the graph in a string. 
        /// In the first line is the successor index list of the start node,
        /// each following line is the successor index list of node with index "line number".
        /// </summary>
        /// <returns>The index list.</returns>
        public string  WriteGraphAsIndexList()
        {
            int i = 0;
            
            string whole = "";
            foreach (var n in _nodes)
            {
                // Each line starts with a newline, so the text opens with an empty line and Start
                // is written as "0:".
                whole = whole + "\n" + i.ToString() + ": ";
                foreach (var s in n.Successors)
                {
                    int index = GetListIndex(s);
                    whole = whole + index.ToString() + " ";
                }
                i++;
            }
            return whole;
        }
        #endregion Serialization

        #region Interpreation of Nodelist
        /// <summary>
        /// For a given data list and a list with successor indices, a graph is build.
        /// </summary>
        /// <param name="data">the data that defines the nodes</param>
        /// <param name="successorIndices">refers node and data (data_index=successorlist_index -1)</param>
        /// <param name="indexTranslator">dict with key = successorIndex, value = indexInNewList</param>
        private void GenerateGraphNodesFromIndexList(IList<TData> data, List<int> successorIndices, out Dictionary<int, int> indexTranslator)
        {
            indexTranslator = new Dictionary<int, int>();
            int currentNodeIndex = -1;
            IDirectedGraph_ReferenceBased_Node<TData, TCosts> currentNode = _start;
            foreach (var childIndex in successorIndices)
            {
                // Child indices are 1-based into data, so data.Count is the largest allowed; 0
                // means End and -1 ends a node's list.
                if (childIndex > data.Count)
                {
                    throw new Hint(HintType.BreakInGraphStructure);
                }

                //current anchor node , has new child nodes
                if (childIndex == -1) 
                {
                    // The first -1 closes Start's list; from then on the k-th -1 moves to
                    // data[k-1], key k. Example: [1, 0, -1, 0, -1] with one item gives Start→A,
                    // Start→End, A→End.
                    currentNodeIndex++;

                    //terminates the process -> not valid according to the index list
                    if (currentNodeIndex >= data.Count)
                    {
                        // Separators beyond the data count stop the build; the remaining entries
                        // are ignored.
                        break;
                    }

                    //ensures that child node relations of current node can be resolved
                    if (!indexTranslator.ContainsKey(currentNodeIndex+1)) 
                    {
                        InsertNode(data[currentNodeIndex]);
                        // The new node is last in _nodes, so its position is the total count minus
                        // one.
                        indexTranslator.Add(currentNodeIndex + 1, (GetTotalNumberOfNodes() - 1));
                        currentNode = _nodes[indexTranslator[currentNodeIndex + 1]];
                    }
                    else
                    {
                        currentNode = _nodes[indexTranslator[currentNodeIndex + 1]];
                    }
                    continue;
                }


                //new child node should be created
                if (childIndex != 0)
                {
                    if (!indexTranslator.ContainsKey(childIndex))
                    {
                        // A child is created when it is first seen and linked at once; later
                        // mentions only add an edge.
                        InsertNodeAfter(data[childIndex - 1], currentNode);
                        indexTranslator.Add(childIndex, (GetTotalNumberOfNodes() - 1));
                    }
                    else //there does already exist a node corresponding to the wanted child 
                    {
                        AddEdge(currentNode, _nodes[indexTranslator[childIndex]]);
                        continue;
                    }
                }
                else //connect current node with end of graph
                {
                    AddEdge(currentNode, _end);
                }
            }
        }

        /// <summary>
        /// generates the data and successors lists the given graph.
        /// </summary>
        /// <param name="data">the data ( the current graph data (without Start and End)) </param>
        /// <param name="successorIndices">refers node and data (data_index=successorlist_index -1)</param>
        private void GenerateDataAndIndexListFromGraphNodes(out List<TData> data, out List<int> successorIndices)
        {
            data = new List<TData>();
            successorIndices = new List<int>();

            // Start's successors come first and end with -1, matching how the builder treats the
            // first -1.
            foreach (var n in _start.Successors)
            {
                if (n == End)
                {
                    successorIndices.Add(0);
                }
                else
                {
                    int listindex = _nodes.IndexOf(n);
                    // Position in _nodes minus one gives the 1-based data index, because Start and
                    // End take slots 0 and 1 while data begins at slot 2. Example: a node in slot
                    // 2 becomes 1, which is data[0].
                    successorIndices.Add(listindex - 1);
                }
            }
            successorIndices.Add(-1);

            int sizeOfNodesList = _nodes.Count;
            // Connected nodes and stand-alone nodes are both written, each followed by -1, so data
            // and separators stay paired.
            for (int i = 2; i < sizeOfNodesList; i++)
            {
                data.Add(_nodes[i].Data);

                foreach (var n in _nodes[i].Successors)
                {
                    if (n == End)
                    {
                        successorIndices.Add(0);
                    }
                    else
                    {
                        int listindex = _nodes.IndexOf(n);
                        successorIndices.Add(listindex - 1);
                    }
                }

                successorIndices.Add(-1);
            }
        }
        #endregion Interpreation of Nodelist

        #region fields
        protected List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>> _nodes;
        #endregion fields
    }
}
