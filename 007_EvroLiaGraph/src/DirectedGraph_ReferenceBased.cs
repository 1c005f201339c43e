using System;
using System.Collections.Generic;

using EvroLia.Messaging;
using System.Collections;


namespace EvroLia.Graph
{
    /// <summary>
    /// Implementation of an reference-based directed graph.
    /// For every Node a list of predecessors and a list of successors is stored.
    /// The Nodes are indexed by a reference.
    /// </summary>
    /// <typeparam name="TData">The type of data in the Node</typeparam>
    /// <typeparam name="TCosts">The type of the cost of the Node</typeparam>
    public class DirectedGraph_ReferenceBased<TData, TCosts> : IDirectedGraph_ReferenceBased<TData, TCosts>, IGraph
    {
        #region Construction/Destruction

        /// <summary>
        /// Constructor for a graph with Start and End Node
        /// </summary>
        public DirectedGraph_ReferenceBased()
        {
            // Start and End are created empty here; the graph counts as empty until Start gets a
            // successor.
            _start = new DirectedGraph_ReferenceBased_Node<TData, TCosts>();
            _end = new DirectedGraph_ReferenceBased_Node<TData, TCosts>();
        }

        /// <summary>
        /// Constructor for a graph using the given Start and End Node
        /// </summary>
        /// <param name="start">Start Node of the graph</param>
        /// <param name="end">End Node of the graph</param>
        protected DirectedGraph_ReferenceBased(DirectedGraph_ReferenceBased_Node<TData, TCosts> start, DirectedGraph_ReferenceBased_Node<TData, TCosts> end)
        {
            _start = start;
            _end = end;
        }

        #endregion Construction/Destruction

        #region Properties
        /// <summary>
        /// Gets the start Node with the reference "Start".
		/// </summary>
        public IDirectedGraph_ReferenceBased_Node<TData, TCosts> Start
        {
            get { return _start; }
        }

        /// <summary>
        /// Gets the end Node with the reference "End".
        /// </summary>
        public IDirectedGraph_ReferenceBased_Node<TData, TCosts> End
        {
            get { return _end; }
        }
        #endregion Properties

        #region Modifiers
        /// <summary>
        /// Returns true if the graph is empty.
        /// </summary>
        /// <returns>Returns true if the graph is empty.</returns>
        public bool IsEmpty()
        {
            bool isEmpty = false;
            // Only Start's successors are checked, so nodes that exist but are not reachable from
            // Start do not make the graph non-empty.
            if (_start.Successors.Count == 0)
            {
                isEmpty = true;
            }
            return isEmpty;
        }

	    /// <summary>
	    /// Inserts a Node between predecessor and successor.
	    /// </summary>
	    /// <param name="data">data of new Node.</param>
	    /// <param name="costs">costs of new Node.</param>
	    /// <param name="predecessor">Predecessor of new Node.</param>
	    /// <param name="successor">Successor of new Node.</param>
	    /// <returns>The new Node.</returns>
	    public virtual IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor)
        {
			// Both directions of each new edge are written so that predecessor and successor lists
			// stay mirror images, which RemoveEdge relies on.
			IDirectedGraph_ReferenceBased_Node<TData, TCosts> newNode = new DirectedGraph_ReferenceBased_Node<TData, TCosts>(data, costs);
            newNode.Predecessors.Add(predecessor);
            newNode.Successors.Add(successor);
            predecessor.Successors.Add(newNode);
            successor.Predecessors.Add(newNode);
		    return newNode;
        }

	    /// <summary>
	    /// Inserts a Node between predecessor and successor.
	    /// </summary>
	    /// <param name="data">Data of new Node.</param>
	    /// <param name="predecessor">Predecessor of new Node.</param>
	    /// <param name="successor">Successor of new Node.</param>
	    /// <returns>The new Node.</returns>
	    public virtual IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeBetween(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor, IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor)
        {
            return InsertNodeBetween(data, default(TCosts), predecessor, successor);
        }

	    /// <summary>
	    /// Inserts a Node after the predecessor.
	    /// </summary>
	    /// <param name="data">Data of the new Node.</param>
	    /// <param name="costs">Costs of the new Node.</param>
	    /// <param name="predecessor">Node after which a new Node should be inserted.</param>
	    /// <returns>The new Node.</returns>
	    public virtual IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, TCosts costs, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor)
        {
			// The new node gets no successor, so it is a dead end until an edge out of it is
			// added.
			IDirectedGraph_ReferenceBased_Node<TData, TCosts> newNode = new DirectedGraph_ReferenceBased_Node<TData, TCosts>(data, costs);
            newNode.Predecessors.Add(predecessor);
            predecessor.Successors.Add(newNode);
		    return newNode;
        }

	    /// <summary>
	    /// Inserts a Node after the predecessor.
	    /// </summary>
	    /// <param name="data">Data of the new Node.</param>
	    /// <param name="predecessor">Node after which a new Node should be inserted.</param>
	    /// <returns>The new Node.</returns>
	    public virtual IDirectedGraph_ReferenceBased_Node<TData, TCosts> InsertNodeAfter(TData data, IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor)
        {
            return InsertNodeAfter(data, default(TCosts), predecessor);
        }

        /// <summary>
        /// Count the number of nodes in the graph.
        /// </summary>
        /// <returns>The number of nodes in the graph.</returns>
        public virtual int GetTotalNumberOfNodes()
        {
            // Counts only nodes reachable from Start, each once, excluding End because the
            // iterator never yields End's data.
            int nodeCount = 0;
            foreach (TData x in DepthFirstDataIterator())
            {
                nodeCount++;
            }
            return nodeCount;
        }
        #endregion Modifiers

        /// <summary>
        /// Stack frame for the depth-first walk: the node plus the position of the next successor
        /// still to be tried.
        /// </summary>
        class NodeInfo
        {
            internal IDirectedGraph_ReferenceBased_Node<TData, TCosts> _graphNode;
            internal int _activeSuccessorIndex;

            internal NodeInfo(IDirectedGraph_ReferenceBased_Node<TData, TCosts> graphNode, int activeSuccessorIndex)
            {
                _graphNode = graphNode;
                _activeSuccessorIndex = activeSuccessorIndex;
            }
        }

        #region Access

        /// <summary>
        /// Creates an edge between edgeStart and edgeEnd. Does nothing if these Nodes are connected already.
        /// </summary>
        /// <param name="edgeStart">Start of the edge</param>
        /// <param name="edgeEnd">End of the edge</param>
        public void AddEdge(IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeStart, IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeEnd)
        {
            bool edgeExists = false;
            // Duplicate edges are refused so that each neighbour appears at most once in either
            // list.
            foreach (IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor in edgeStart.Successors)
            {
                if (successor == edgeEnd)
                {
                    edgeExists = true;
                    break;
                }
            }
            if (!edgeExists)
            {
                edgeStart.Successors.Add(edgeEnd);
                edgeEnd.Predecessors.Add(edgeStart);
            }
        }

	    /// <summary>
	    /// Removes an edge between edgeStart and edgeEnd. Throws a Hint if the edge is stored on one side only.
	    /// </summary>
	    /// <param name="edgeStart">Start of the edge</param>
	    /// <param name="edgeEnd">End of the edge</param>
	    public void RemoveEdge(IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeStart, IDirectedGraph_ReferenceBased_Node<TData, TCosts> edgeEnd)
        {
            bool edgeEndContainsStart = false;
            bool edgeStartContainsEnd = false;
            if (edgeEnd.Predecessors.Contains(edgeStart))
            {
                edgeEndContainsStart = true;
            }
            if (edgeStart.Successors.Contains(edgeEnd))
            {
                edgeStartContainsEnd = true;
            }
            // An edge recorded on one side only means the mirrored lists disagree; that is
            // reported as a structure break rather than half-removed.
            if (edgeEndContainsStart)
            {
                if (!edgeStartContainsEnd)
                {
                    throw new Hint(HintType.BreakInGraphStructure);
                }
                else
                {
                    edgeStart.Successors.Remove(edgeEnd);
                    edgeEnd.Predecessors.Remove(edgeStart);
                }
            }
            else
            {
                // If neither side holds the edge, nothing happens and no error is raised.
                if (edgeStartContainsEnd)
                {
                    throw new Hint(HintType.BreakInGraphStructure);
                }
            }
        }

	    /// <summary>
	    /// Removes a Node without breaking the Graph.
	    /// </summary>
	    /// <param name="waste">Node to be removed</param>
	    public void RemoveNode(IDirectedGraph_ReferenceBased_Node<TData, TCosts> waste)
        {
            // Predecessors are saved here because the edges to them are removed in the first loop,
            // yet the second loop must still reconnect them.
            var predecessorNodes = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            // The counts are taken up front; RemoveEdge shrinks the lists, so each pass takes the
            // first remaining entry.
            int predecessorsCount = waste.Predecessors.Count;
            int successorsCount = waste.Successors.Count;

            for (int predecessorIndex = 0; predecessorIndex < predecessorsCount; predecessorIndex++)
            {
                IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor = waste.Predecessors[0];
                predecessorNodes.Add(predecessor);
                RemoveEdge(predecessor, waste);
                // Every predecessor is bridged to every successor, so a node with 2 in and 3 out
                // leaves 6 edges (fewer where some already exist).
                foreach (IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor in waste.Successors)
                {
                    AddEdge(predecessor, successor);
                }
            }

            for (int successorIndex = 0; successorIndex < successorsCount; successorIndex++)
            {
                IDirectedGraph_ReferenceBased_Node<TData, TCosts> successor = waste.Successors[0];
                RemoveEdge(waste, successor);
                foreach (IDirectedGraph_ReferenceBased_Node<TData, TCosts> predecessor in predecessorNodes)
                {
                    AddEdge(predecessor, successor);
                }
            }
        }

	    /// <summary>
	    /// Creates Iterator to iterate through the data of the nodes.
	    /// Tree is explored by depth firstly.
	    /// If there is a loop or several incoming edges, a node will be visited only one time.
	    /// </summary>
	    /// <returns>Iterator to iterate through the data of the nodes.</returns>
	    public IEnumerable DepthFirstDataIterator()
        {
            // Iterative depth-first walk from Start; frames stay on the stack until all their
            // successors have been tried.
            var stack = new Stack<NodeInfo>();
            var topmostNode = new NodeInfo(_start, 0);
            stack.Push(topmostNode);
            var finishedNodes = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            while (stack.Count > 0)
            {
                NodeInfo currentProcessNode = stack.Peek();
                int successorsnumber = 0;
                if (currentProcessNode._graphNode.Successors != null)
                {
                    successorsnumber = currentProcessNode._graphNode.Successors.Count;
                }
                if (currentProcessNode._activeSuccessorIndex < successorsnumber)
                {//untersuche nachfolgerknoten
                    IDirectedGraph_ReferenceBased_Node<TData, TCosts> nextSuccessor = currentProcessNode._graphNode.Successors[currentProcessNode._activeSuccessorIndex];
                    currentProcessNode._activeSuccessorIndex++;

                    //schon in stack, dann keine Ausgabe und weiter mit dem naechsten
                    bool alreadyPartOfStack = false;
                    // A successor already on the stack closes a loop and is skipped, which keeps
                    // cycles from being walked forever.
                    foreach (NodeInfo n in stack)
                    {
                        if (n._graphNode == nextSuccessor)
                        {
                            alreadyPartOfStack = true;
                            break;
                        }
                    }
                    // A node that has already been fully explored, reached again through a second
                    // incoming edge, is skipped too, so each node is yielded once.
                    if (finishedNodes.Contains(nextSuccessor))
                    {
                        alreadyPartOfStack = true;
                    }

                    if (!alreadyPartOfStack)
                    {
                        // End is still pushed so it is marked finished, but its data is never
                        // yielded.
                        if (nextSuccessor != End)
                            yield return nextSuccessor.Data;
                        var newNodeInstance = new NodeInfo(nextSuccessor, 0);
                        stack.Push(newNodeInstance);
                    }
                }
                else
                {//keine neuen Nachfolger mehr
                    // A node counts as finished only once all its successors have been tried; only
                    // then is it popped.
                    finishedNodes.Add(currentProcessNode._graphNode);
                    stack.Pop();
                }
            }
            yield break;
        }

	    /// <summary>
	    /// Creates Iterator to iterate through the data of the nodes.
	    /// Processes nodes by "distance from root".
	    /// If there is a loop or several incoming edges, a node will be visited only one time.
	    /// </summary>
	    /// <returns>Iterator to iterate through the data of the nodes.</returns>
	    public IEnumerable BreadthFirstDataIterator()
        {
            var queue = new Queue<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            queue.Enqueue(_start);
            // Nodes are recorded when they are dequeued; nodes still waiting are caught by the
            // queue check, so no node is queued twice.
            var visitedNodesBeforeNServerception = new List<IDirectedGraph_ReferenceBased_Node<TData, TCosts>>();
            while (queue.Count > 0)
            {
                var currentNode = queue.Dequeue();
                visitedNodesBeforeNServerception.Add(currentNode);
                if (currentNode.Successors == null)
                {
                    continue;
                }
                foreach (var succ in currentNode.Successors)
                {
                    // End is neither queued nor yielded, and Start is never yielded because only
                    // successors are reported.
                    if (queue.Contains(succ) || visitedNodesBeforeNServerception.Contains(succ) || succ == End)
                    {
                        continue;
                    }
                    queue.Enqueue(succ);
                    // Data is yielded when a node is queued, not when it is dequeued; that order
                    // still follows distance from Start.
                    yield return succ.Data;
                }
            }
            yield break;
        }
        #endregion Access

        #region fields
        protected readonly IDirectedGraph_ReferenceBased_Node<TData, TCosts> _start;
        protected readonly IDirectedGraph_ReferenceBased_Node<TData, TCosts> _end;
        #endregion fields
    }
}
