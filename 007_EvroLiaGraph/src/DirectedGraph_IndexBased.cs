/*
 * Keeps a directed graph as node slots addressed by index, each slot holding data, costs and index
 * lists of predecessors and successors. AddEdge and RemoveEdge update both lists together, and the
 * other methods rely on that symmetry. RemoveNode bridges a node's predecessors to its successors,
 * empties its slot and records the index, so callers skip removed slots themselves. TopSort runs
 * on a deep copy made by the copy constructor because it consumes predecessor entries. The
 * iterators start at node 0 and treat node 1 as dataless. Edge lists stay null until a node's
 * first AddEdge, so readers check for null or assume prior edges.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using EvroLia.Messaging;

#endregion

namespace EvroLia.Graph
{
    /// <summary>
    /// Directed graph stored as a list of nodes addressed by index. Index 0 is the start node and
    /// index 1 the end node, both created by Initialize; user nodes begin at 2. Removed nodes
    /// keep their slot so indices never shift.
    /// </summary>
    public class DirectedGraph_IndexBased<TData, TCosts> : IDirectedGraph_AdjacencyList<TData, TCosts>
    {
        /// <summary>
        /// Sentinel for the capacity constructor: it picks the default list size, since a negative
        /// capacity passed to List would throw.
        /// </summary>
        public const int DefaultCapacity = -1;

        /// <summary>
        /// Slot i holds the node with index i; the list only grows, so indices stay stable.
        /// </summary>
        protected List<DirectedGraph_AdjacencyList_Node> _nodes;
        /// <summary>
        /// Indices whose slots were emptied by RemoveNode; iterators and counters consult it with
        /// Contains.
        /// </summary>
        protected List<int> _removedNodeIndices;

        public DirectedGraph_IndexBased()
        {
            Initialize();
        }

        public DirectedGraph_IndexBased(int capacity)
        {
            if (capacity == DefaultCapacity)
            {
                Initialize();
            }
            else
            {
                Initialize(capacity);
            }
        }

        /// <summary>
        /// Copies every edge list into new lists, so edits to either graph's edges leave the other
        /// unchanged. Data and costs are assigned as they are, so reference-type values are shared.
        /// </summary>
        public DirectedGraph_IndexBased(DirectedGraph_IndexBased<TData, TCosts> other)
        {
            Initialize(other._nodes, other._removedNodeIndices);
        }

        /// <summary>
        /// Counts slots, not active nodes: a graph whose user nodes were all removed still returns
        /// false.
        /// </summary>
        public bool IsEmpty()
        {
            if (_nodes.Count > 2) return false;
            return true;
        }

        /// <summary>
        /// The new index is the old slot count; on a fresh graph the first call returns 2.
        /// </summary>
        public int AddNode(TData data, TCosts costs)
        {
            var node = new DirectedGraph_AdjacencyList_Node(data, costs);
            _nodes.Add(node);
            return _nodes.Count - 1;
        }

        public int AddNode(TData data)
        {
            var node = new DirectedGraph_AdjacencyList_Node(data, default(TCosts));
            _nodes.Add(node);
            return _nodes.Count - 1;
        }

        public int AddNode()
        {
            var node = new DirectedGraph_AdjacencyList_Node(default(TData), default(TCosts));
            _nodes.Add(node);
            return _nodes.Count - 1;
        }

        /// <summary>
        /// Bridges the node out of the graph: for A→X→B, removing X leaves A→B. Indices 0, 1 and
        /// out-of-range values throw.
        /// </summary>
        public void RemoveNode(int wasteIndex)
        {
            int i;
            int totalNumberOfNodes = _nodes.Count;

            #region Exceptions

            if (wasteIndex <= 1 || wasteIndex >= totalNumberOfNodes)
            {
                throw new ArgumentOutOfRangeException();
            }

            #endregion

            // store the number of predecessors and successors of the node to remove
            int numberOfPredecessors = 0;
            // Counts are taken null-safe because a node that never took part in AddEdge has no
            // lists.
            if (_nodes[wasteIndex].Predecessors != null)
                numberOfPredecessors = _nodes[wasteIndex].Predecessors.Count;
            int numberOfSuccessors = 0;
            if (_nodes[wasteIndex].Successors != null)
                numberOfSuccessors = _nodes[wasteIndex].Successors.Count;

            // connect the predecessors of the node to the removed Node with the successors of this node
            for (i = 0; i < totalNumberOfNodes; i++)
            {
                if (i != wasteIndex)
                {
                    // if a node i links to the node, it will be linked to the successors of the removed node
                    if ((_nodes[i].Successors != null) && _nodes[i].Successors.Contains(wasteIndex))
                    {
                        // The edge to X is dropped before the bridging edges are added; AddEdge
                        // skips existing edges, so an A→B that already existed is not doubled.
                        _nodes[i].Successors.Remove(wasteIndex);
                        for (int j = 0; j < numberOfSuccessors; j++)
                            AddEdge(i, _nodes[wasteIndex].Successors[j]);
                    }

                    // if a node i has the node to remove as predecessor, it will be linked to the predecessors of the removed node
                    if ((_nodes[i].Predecessors != null) && _nodes[i].Predecessors.Contains(wasteIndex))
                    {
                        // Both branches add the same bridging edges from opposite ends. Whichever
                        // of A or B is visited first adds A→B, and the other's AddEdge finds it
                        // already present.
                        _nodes[i].Predecessors.Remove(wasteIndex);
                        for (int j = 0; j < numberOfPredecessors; j++)
                            AddEdge(_nodes[wasteIndex].Predecessors[j], i);
                    }
                }
            }

            // The node's own lists are cleared only now because the loop above still reads them;
            // the slot itself stays.
            if (_nodes[wasteIndex].Predecessors != null)
                _nodes[wasteIndex].Predecessors.Clear();
            if (_nodes[wasteIndex].Successors != null)
                _nodes[wasteIndex].Successors.Clear();
            _removedNodeIndices.Add(wasteIndex);
        }

        public int GetNumberOfRemovedNodes()
        {
            return _removedNodeIndices.Count;
        }

        /// <summary>
        /// Includes start, end and removed slots, so it suits sizing arrays indexed by node index.
        /// </summary>
        public int GetTotalNumberOfNodes()
        {
            return _nodes.Count;
        }

        /// <summary>
        /// Still counts the start and end nodes.
        /// </summary>
        public int GetNumberOfActiveNodes()
        {
            return _nodes.Count - _removedNodeIndices.Count;
        }

        /// <summary>
        /// Returns the backing list's capacity, which is at least the slot count and can exceed it.
        /// </summary>
        public int GetCapacity()
        {
            return _nodes.Capacity;
        }

        /// <summary>
        /// Creates missing lists on demand. A duplicate edge is ignored, and an index outside the
        /// slot list throws from the list indexer.
        /// </summary>
        public void AddEdge(int index1, int index2)
        {
            if (_nodes[index1].Successors == null)
                _nodes[index1].Successors = new List<int>();
            if (_nodes[index2].Predecessors == null)
                _nodes[index2].Predecessors = new List<int>();

            bool alreadyExistent = false;
            foreach (int successor in _nodes[index1].Successors)
                if (successor == index2)
                {
                    alreadyExistent = true;
                    break;
                }

            if (!alreadyExistent)
            {
                _nodes[index1].Successors.Add(index2);
                _nodes[index2].Predecessors.Add(index1);
            }
        }

        /// <summary>
        /// Removes both halves of the edge. A missing edge is a no-op, while finding only one half
        /// means the lists disagree and a Hint is thrown. Both nodes' lists must exist.
        /// </summary>
        public void RemoveEdge(int index1, int index2)
        {
            int succIndex = _nodes[index1].Successors.IndexOf(index2);
            int predIndex = _nodes[index2].Predecessors.IndexOf(index1);

            if (succIndex != -1 && predIndex != -1)
            {
                _nodes[index1].Successors.RemoveAt(succIndex);
                _nodes[index2].Predecessors.RemoveAt(predIndex);
            }

            else if (succIndex != -1 || predIndex != -1)
            {
                throw new Hint(HintType.InternalContradiction);
            }
        }

        /// <summary>
        /// Requires that index1 already has a successor list.
        /// </summary>
        public bool HasSuccessor(int index1, int index2)
        {
            return _nodes[index1].Successors.Contains(index2);
        }

        public bool HasPredecessor(int index1, int index2)
        {
            return _nodes[index1].Predecessors.Contains(index2);
        }

        /// <summary>
        /// A node is reported when it lacks either predecessors or successors, not only when it
        /// lacks both.
        /// </summary>
        public List<int> GetUnconnectedNodes()
        {
            // get unconnected nodes (except start and end node)
            var unconnectedNodeIndices = new List<int>();

            int totalNumberOfNodes;
            totalNumberOfNodes = _nodes.Count;

            for (int i = 2; i < totalNumberOfNodes; i++)
            {
                if (!_removedNodeIndices.Contains(i))
                {
                    bool unconnectedNode = false;

                    if (_nodes[i].Successors == null)
                        unconnectedNode = true;
                    else if (_nodes[i].Successors.Count == 0)
                        unconnectedNode = true;
                    if (_nodes[i].Predecessors == null)
                        unconnectedNode = true;
                    else if (_nodes[i].Predecessors.Count == 0)
                        unconnectedNode = true;

                    if (unconnectedNode)
                    {
                        unconnectedNodeIndices.Add(i);
                    }
                }
            }

            return unconnectedNodeIndices;
        }

        /// <summary>
        /// Kahn's ordering: repeatedly takes a node without remaining predecessors, appends it and
        /// deletes it from the copy's predecessor lists. If null is passed, the order goes into a
        /// local list and only the result reaches the caller.
        /// </summary>
        public bool TopSort(List<int> sortedList)
        {
            if (sortedList == null)
            {
                sortedList = new List<int>();
            }

            // The copy absorbs the deletions, so this graph keeps its edges.
            DirectedGraph_IndexBased<TData, TCosts> GraphCopy = new DirectedGraph_IndexBased<TData, TCosts>(this);

            // no pred list
            var noPredecessorList = new List<int>();

            // node indices
            int i;

            // add nodes with no predecessor to no pred list
            for (i = 0; i < _nodes.Count; i++)
            {
                // Removed slots have empty lists and would otherwise be queued as sources.
                if (_removedNodeIndices.Contains(i))
                    continue;
                if (_nodes[i].Predecessors != null)
                {
                    if (_nodes[i].Predecessors.Count == 0)
                    {
                        noPredecessorList.Add(i);
                    }
                }
                else
                {
                    noPredecessorList.Add(i);
                }
            }

            while (noPredecessorList.Count > 0)
            {
                int currentIndex;
                i = 0;

                // The queue is always read from its head, so nodes leave in the order they were
                // freed.
                currentIndex = noPredecessorList[i];
                sortedList.Add(currentIndex);
                noPredecessorList.RemoveAt(i);
                i--;

                RemoveCurrentIndexAsPredecessorAndUpdateNoPredecessorList(GraphCopy, noPredecessorList, currentIndex);
            }

            // A node on a cycle always keeps a predecessor from the cycle: with 2→3→2, neither
            // list ever empties, so false is returned.
            bool noCyclesFound = true;

            foreach (DirectedGraph_AdjacencyList_Node node in GraphCopy._nodes)
            {
                if (node.Predecessors != null && node.Predecessors.Count != 0)
                {
                    noCyclesFound = false;
                    break;
                }
            }

            return noCyclesFound;
        }

        /// <summary>
        /// Removes one occurrence of currentIndex from each predecessor list. A node is queued only
        /// when a non-empty list becomes empty: with predecessors [2,3], popping 2 leaves [3], and
        /// popping 3 queues it. Already-empty lists are skipped, so no node is queued twice.
        /// </summary>
        private void RemoveCurrentIndexAsPredecessorAndUpdateNoPredecessorList(DirectedGraph_IndexBased<TData, TCosts> GraphCopy, List<int> noPredecessorList, int currentIndex)
        {
            for (int i = 0; i < GraphCopy._nodes.Count; i++)
            {
                // remove predecessor entries to current index
                if (GraphCopy._nodes[i].Predecessors != null && GraphCopy._nodes[i].Predecessors.Count > 0)
                {
                    for (int j = 0; j < GraphCopy._nodes[i].Predecessors.Count; j++)
                    {
                        if (GraphCopy._nodes[i].Predecessors[j] == currentIndex)
                        {
                            GraphCopy._nodes[i].Predecessors.RemoveAt(j);
                            break;
                        }
                    }

                    // add nodes without predecessors to no pred list
                    if (GraphCopy._nodes[i].Predecessors.Count == 0)
                    {
                        noPredecessorList.Add(i);
                    }
                }
            }
        }

        /// <summary>
        /// The order is discarded; only the cycle result matters.
        /// </summary>
        public bool IsCycleFree()
        {
            var sortedList = new List<int>();
            return TopSort(sortedList);
        }

        public TData GetData(int index)
        {
            return _nodes[index].Data;
        }

        public TCosts GetCosts(int index)
        {
            return _nodes[index].Costs;
        }

        /// <summary>
        /// Assumes the node already has a predecessor list; the same holds for successors below.
        /// </summary>
        public int GetNumberOfPredecessors(int index)
        {
            return _nodes[index].Predecessors.Count;
        }

        public int GetNumberOfSuccessors(int index)
        {
            return _nodes[index].Successors.Count;
        }

        /// <summary>
        /// Returns the node's own list, which may be null; changing it changes the graph without
        /// keeping the symmetry.
        /// </summary>
        public ICollection<int> GetPredecessors(int index)
        {
            return _nodes[index].Predecessors;
        }

        public ICollection<int> GetSuccessors(int index)
        {
            return _nodes[index].Successors;
        }

        /// <summary>
        /// Yields user-node data in index order, skipping removed slots.
        /// </summary>
        public IEnumerable LinearActiveNodeIterator()
        {
            for (int currentIndex = 2; currentIndex < _nodes.Count; currentIndex++)
            {
                if (!_removedNodeIndices.Contains(currentIndex))
                {
                    yield return GetData(currentIndex);
                }
            }
        }

        /// <summary>
        /// Depth-first walk from node 0 that yields a node's data when it is first pushed. Each
        /// stack entry remembers which successor to try next. The start node's own data is never
        /// yielded, and the end node is pushed without yielding anything.
        /// </summary>
        public IEnumerable DepthFirstDataIterator()
        {
            //create stack
            var nodeStack = new Stack<NodeInfo>();

            NodeInfo currentNodeInfo = new NodeInfo(0, 0);
            nodeStack.Push(currentNodeInfo);

            var closedNodeIndices = new List<int>();

            while (nodeStack.Count > 0)
            {
                // Peek instead of Pop: a node stays on the stack until all its successors have
                // been tried.
                currentNodeInfo = nodeStack.Peek();
                int numberOfSuccessors = 0;
                if (_nodes[currentNodeInfo._graphNodeIndex].Successors != null)
                    numberOfSuccessors = _nodes[currentNodeInfo._graphNodeIndex].Successors.Count;
                if (currentNodeInfo._activeSuccessorIndex < numberOfSuccessors)
                {
                    int currentSuccessorIndex = _nodes[currentNodeInfo._graphNodeIndex].Successors[currentNodeInfo._activeSuccessorIndex];

                    // NodeInfo is a class, so this advances the entry still held on the stack.
                    currentNodeInfo._activeSuccessorIndex++;
                    bool alreadyExistent = false;
                    // A successor already on the stack closes a cycle and is skipped, which keeps
                    // cyclic graphs from looping.
                    foreach (NodeInfo nodeInfo in nodeStack)
                    {
                        if (nodeInfo._graphNodeIndex == currentSuccessorIndex)
                        {
                            alreadyExistent = true;
                            break;
                        }
                    }

                    if (closedNodeIndices.Contains(currentSuccessorIndex))
                        alreadyExistent = true;

                    if (alreadyExistent)
                        continue;

                    if (currentSuccessorIndex != 1) //the end node does not contain any data
                        yield return GetData(currentSuccessorIndex);

                    NodeInfo successorInfo = new NodeInfo(currentSuccessorIndex, 0);
                    nodeStack.Push(successorInfo);
                }
                else
                {
                    // Finished nodes are closed so another route cannot visit them again.
                    closedNodeIndices.Add(currentNodeInfo._graphNodeIndex);
                    nodeStack.Pop();
                }
            }
        }

        /// <summary>
        /// Breadth-first walk from node 0 that yields data when a node is enqueued. Node 1 is never
        /// enqueued, so it yields nothing and its successors are not expanded.
        /// </summary>
        public IEnumerable BreadthFirstDataIterator()
        {
            //create queue
            var nodeQueue = new Queue<int>();
            nodeQueue.Enqueue(0);

            var closedNodeIndices = new List<int>();

            while (nodeQueue.Count > 0)
            {
                int currentIndex = nodeQueue.Dequeue();
                closedNodeIndices.Add(currentIndex);
                if (_nodes[currentIndex].Successors != null)
                {
                    foreach (int successor in _nodes[currentIndex].Successors)
                    {
                        //the end node does not contain any data
                        if (nodeQueue.Contains(successor) || closedNodeIndices.Contains(successor) || successor == 1)
                            continue;
                        nodeQueue.Enqueue(successor);
                        yield return GetData(successor);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each active user node's edges to the console and appends them to a file relative
        /// to the working directory. Each such node needs both lists.
        /// </summary>
        public void QuickPrint()
        {
            var streamWriter = new StreamWriter("..\\..\\TestGraph.txt", true);
            for (int i = 2; i < _nodes.Count; i++)
            {
                if (!_removedNodeIndices.Contains(i))
                {
                    Console.WriteLine();
                    Console.WriteLine("Node {0}:", i);

                    streamWriter.WriteLine();
                    streamWriter.WriteLine("Node {0}:", i);

                    int numberOfSuccessors = 0;
                    foreach (int successorIndex in _nodes[i].Successors)
                    {
                        Console.WriteLine("Successor {0}: {1}", numberOfSuccessors, successorIndex);
                        streamWriter.WriteLine("Successor {0}: {1}", numberOfSuccessors, successorIndex);
                        numberOfSuccessors++;
                    }

                    numberOfSuccessors = 0;
                    foreach (int predecessorIndex in _nodes[i].Predecessors)
                    {
                        Console.WriteLine("Predecessor {0}: {1}", numberOfSuccessors, predecessorIndex);
                        streamWriter.WriteLine("Predecessor {0}: {1}", numberOfSuccessors, predecessorIndex);
                        numberOfSuccessors++;
                    }
                }
            }

            streamWriter.Close();
        }

        #region Iterator Nested Type

        /// <summary>
        /// Stack frame for DepthFirstDataIterator: a node index and the position of its next
        /// successor to try.
        /// </summary>
        private class NodeInfo
        {
            internal int _graphNodeIndex;
            internal int _activeSuccessorIndex;

            internal NodeInfo(int graphNodeIndex, int activeSuccessorIndex)
            {
                _graphNodeIndex = graphNodeIndex;
                _activeSuccessorIndex = activeSuccessorIndex;
            }
        }

        #endregion

        #region Node Nested Type

        /// <summary>
        /// Data and costs are fixed at construction; the edge lists start null and only the graph
        /// sets them.
        /// </summary>
        protected class DirectedGraph_AdjacencyList_Node
        {
            protected List<int> _predecessors;

            protected TCosts _costs;
            protected TData _data;
            protected List<int> _successors;

            public DirectedGraph_AdjacencyList_Node()
            {
                Initialize(default(TData), default(TCosts));
            }

            public DirectedGraph_AdjacencyList_Node(TData data, TCosts costs)
            {
                Initialize(data, costs);
            }

            public DirectedGraph_AdjacencyList_Node(TData data)
            {
                Initialize(data, default(TCosts));
            }

            public TData Data
            {
                get { return _data; }
                private set { _data = value; }
            }

            public TCosts Costs
            {
                get { return _costs; }
                private set { _costs = value; }
            }

            public List<int> Predecessors
            {
                get { return _predecessors; }
                internal set { _predecessors = value; }
            }

            public List<int> Successors
            {
                get { return _successors; }
                internal set { _successors = value; }
            }

            protected void Initialize(TData data, TCosts costs)
            {
                _data = data;
                _costs = costs;
            }
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Slots 0 and 1 are the start and end nodes, created without data or costs.
        /// </summary>
        protected void Initialize()
        {
            _nodes = new List<DirectedGraph_AdjacencyList_Node>();

            DirectedGraph_AdjacencyList_Node startNode = new DirectedGraph_AdjacencyList_Node();
            _nodes.Add(startNode);

            DirectedGraph_AdjacencyList_Node endNode = new DirectedGraph_AdjacencyList_Node();
            _nodes.Add(endNode);

            _removedNodeIndices = new List<int>();
        }

        protected void Initialize(int capacity)
        {
            // Any negative capacity other than the sentinel throws from the List constructor.
            _nodes = new List<DirectedGraph_AdjacencyList_Node>(capacity);

            DirectedGraph_AdjacencyList_Node startNode = new DirectedGraph_AdjacencyList_Node();
            _nodes.Add(startNode);

            DirectedGraph_AdjacencyList_Node endNode = new DirectedGraph_AdjacencyList_Node();
            _nodes.Add(endNode);

            _removedNodeIndices = new List<int>();
        }

        /// <summary>
        /// Deep copy of the slots and removal record, used by the copy constructor.
        /// </summary>
        protected void Initialize(List<DirectedGraph_AdjacencyList_Node> nodes, List<int> removedNodeIndices)
        {
            _nodes = new List<DirectedGraph_AdjacencyList_Node>(nodes.Count);
            foreach (DirectedGraph_AdjacencyList_Node node in nodes)
            {
                var nodeCopy = new DirectedGraph_AdjacencyList_Node(node.Data, node.Costs);
                if (node.Predecessors != null)
                    nodeCopy.Predecessors = new List<int>(node.Predecessors);
                if (node.Successors != null)
                    nodeCopy.Successors = new List<int>(node.Successors);
                _nodes.Add(nodeCopy);
            }
            _removedNodeIndices = new List<int>(removedNodeIndices);
        }

        /// <summary>
        /// The first argument is the position within the list and the second is the node index.
        /// </summary>
        protected int GetPredecessor(int predecessorIndex, int graphIndex)
        {
            return _nodes[graphIndex].Predecessors[predecessorIndex];
        }

        protected int GetSuccessor(int successorIndex, int graphIndex)
        {
            return _nodes[graphIndex].Successors[successorIndex];
        }

        #endregion
    }
}
