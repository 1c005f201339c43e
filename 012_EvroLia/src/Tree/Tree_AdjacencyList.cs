/*
 * Stores a generic tree in one flat list. A node's position in the list is its index, each node
 * keeps its parent's index and a list of child indices, and the root sits at index 0. Insertions
 * append to the list and link the new index in both directions. Removal unlinks a node and hands
 * its children to its parent, but the node stays in the list, so every index handed out keeps
 * pointing at the same node. The two iterators walk from the root along child lists and yield only
 * data, in depth-first preorder or in breadth-first level order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EvroLia.Tree
{
    public class Tree_AdjacencyList<TData,TCosts>
    {
        /// <summary>
        /// Holds one node's payload, its parent's index and its child indices. Data and Costs can
        /// only be set through the constructors, while Parent and Children are rewired by the
        /// enclosing tree.
        /// </summary>
        protected class Tree_AdjacencyList_Node
        {
            protected TData _data;
            protected TCosts _costs;
            protected int _parent;
            /// <summary>
            /// Left null until the node gets its first child, so every reader has to treat null as
            /// "no children".
            /// </summary>
            protected List<int> _children;
            
            /// <summary>
            /// Used for the default root and for nodes added by InsertNode(int), so data and costs
            /// take their type defaults.
            /// </summary>
            public Tree_AdjacencyList_Node()
            {
                Initialize(default(TData), default(TCosts), UnsetParent);
            }

            /// <summary>
            /// Parent starts as UnsetParent; InsertNode sets it after construction.
            /// </summary>
            public Tree_AdjacencyList_Node(TData data, TCosts costs)
            {
                Initialize(data, costs, UnsetParent);
            }

            public Tree_AdjacencyList_Node(TData data, TCosts costs, int parentIndex)
            {
                Initialize(data, costs, parentIndex);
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

            public int Parent
            {
                get { return _parent; }
                internal set { _parent = value; }
            }
            
            public List<int> Children
            {
                get { return _children; }
                internal set { _children = value; }
            }
            
            /// <summary>
            /// Children is not touched here, so every new node starts as a leaf with a null child
            /// list.
            /// </summary>
            protected void Initialize(TData data, TCosts costs, int parentIndex)
            {
                Data = data;
                Costs = costs;
                Parent = parentIndex;
            }
        }

        #region Fields
        /// <summary>
        /// Passing this to the capacity constructor creates a list with default growth instead of a
        /// preset size.
        /// </summary>
        public const Int32 DefaultCapacity = -1;
        /// <summary>
        /// Parent value of the root and of any node taken out by RemoveNode.
        /// </summary>
        public const Int32 UnsetParent = -1;
        /// <summary>
        /// Every constructor that builds a root adds it first, so it lands here, and both iterators
        /// start from it.
        /// </summary>
        public const Int32 RootIndex = 0;
        
        /// <summary>
        /// Only the copy constructor assigns this; every other constructor leaves it null.
        /// </summary>
        protected List<Int32> _RemovedNodeIndices;
        
        /// <summary>
        /// A node's position is its index in the public API. Entries are only ever appended, so
        /// positions never shift.
        /// </summary>
        protected List<Tree_AdjacencyList_Node> _Nodes;
        #endregion Fields
        
        #region Constructors
        public Tree_AdjacencyList()
        {
            _Nodes = new List<Tree_AdjacencyList_Node>();
            
            Tree_AdjacencyList_Node root = new Tree_AdjacencyList_Node();
            _Nodes.Add(root);
        }

        /// <summary>
        /// Any capacity other than DefaultCapacity goes straight to the List constructor, which
        /// throws ArgumentOutOfRangeException for other negative values.
        /// </summary>
        public Tree_AdjacencyList(TData data, TCosts costs, int capacity)
        {
            if (capacity == DefaultCapacity)
            {
                _Nodes = new List<Tree_AdjacencyList_Node>();
            }
            else
            {
                _Nodes = new List<Tree_AdjacencyList_Node>(capacity);
            }
            Tree_AdjacencyList_Node root = new Tree_AdjacencyList_Node(data, costs);
            _Nodes.Add(root);
        }

        public Tree_AdjacencyList(TData data, TCosts costs)
        {
            _Nodes = new List<Tree_AdjacencyList_Node>();
            
            Tree_AdjacencyList_Node root = new Tree_AdjacencyList_Node(data, costs);
            _Nodes.Add(root);
        }

        public Tree_AdjacencyList(TData data)
        {
            _Nodes = new List<Tree_AdjacencyList_Node>();
            
            Tree_AdjacencyList_Node root = new Tree_AdjacencyList_Node(data, default(TCosts));
            _Nodes.Add(root);
        }

        /// <summary>
        /// Initialize assigns references, so the new tree shares other's node list: inserts and
        /// removals through either tree show in both.
        /// </summary>
        public Tree_AdjacencyList(Tree_AdjacencyList<TData,TCosts> other)
        {
            Initialize(other._Nodes, other._RemovedNodeIndices);
        }
        #endregion Constructors
        
        #region Set functions
        /// <summary>
        /// The parent is read before Add, so an out-of-range parentIndex throws before anything is
        /// appended. The returned index is Count - 1 after Add: on a tree holding only the root,
        /// the first call returns 1 and the next returns 2.
        /// </summary>
        public int InsertNode(int parentIndex, TData data, TCosts costs)
        {
            Tree_AdjacencyList_Node insert = new Tree_AdjacencyList_Node(data, costs);
            if (_Nodes[parentIndex].Children == null)
            {
                _Nodes[parentIndex].Children = new List<int>();
            }
            
            _Nodes.Add(insert);
            int nodeIndex = _Nodes.Count - 1;

            insert.Parent = parentIndex;
            _Nodes[parentIndex].Children.Add(nodeIndex);
            
            return nodeIndex;
        }

        /// <summary>
        /// Same linking as the overload above, but the new node gets default data and costs.
        /// </summary>
        public int InsertNode(int parentIndex)
        {
            Tree_AdjacencyList_Node insert = new Tree_AdjacencyList_Node();
            if (_Nodes[parentIndex].Children == null)
            {
                _Nodes[parentIndex].Children = new List<int>();
            }
            
            _Nodes.Add(insert);
            int nodeIndex = _Nodes.Count - 1;

            insert.Parent = parentIndex;
            _Nodes[parentIndex].Children.Add(nodeIndex);
            
            return nodeIndex;        
        }
        

        /// <summary>
        /// wasteIndex must have a parent, because the root's Parent is UnsetParent and looking up
        /// index -1 throws. For example, if parent 2 has children [4, 5, 6] and node 5 has children
        /// [7, 8], removing 5 leaves [4, 6, 7, 8] with 7 and 8 pointing at 2. Node 5 stays in
        /// _Nodes, so GetData(5) still answers, but no iterator reaches it.
        /// </summary>
        public void RemoveNode(int wasteIndex)
        {
            int parentIndex = _Nodes[wasteIndex].Parent;
            _Nodes[wasteIndex].Parent = UnsetParent;
            
            //if waste node has children, add them to its parent before removal
            List<int> childrenList = null;
            if (_Nodes[wasteIndex].Children != null)
            {
                childrenList = _Nodes[wasteIndex].Children;
                _Nodes[wasteIndex].Children = null;
            }

            _Nodes[parentIndex].Children.Remove(wasteIndex);
            
            if (childrenList != null)
            {
                foreach (int child in childrenList)
                {
                    _Nodes[parentIndex].Children.Add(child);
                    _Nodes[child].Parent = parentIndex;
                }
            }
        }
        #endregion Set functions

        #region Get functions
        public TData GetData (int index)
        {
            return _Nodes[index].Data;
        }
        
        public TCosts GetCosts(int index)
        {
            return _Nodes[index].Costs;
        }

        public int GetParentIndex(int index)
        {
            return _Nodes[index].Parent;
        }

        /// <summary>
        /// A null child list counts as zero, and so does the empty list left behind when a node's
        /// only children are removed.
        /// </summary>
        public int GetNumberOfChildren(int index)
        {
            int childCount = 0;
            if (_Nodes[index].Children != null)
            {
                childCount = _Nodes[index].Children.Count;
            }

            return childCount;
        }

        /// <summary>
        /// Returns the node's live list, so changes to it change the tree. It is null for a node
        /// that never had a child.
        /// </summary>
        public ICollection<int> GetChildren (int index)
        {
            return _Nodes[index].Children;
        }
        #endregion Get functions

        /// <summary>
        /// Pairs a node index with the position of its next unvisited child. This is a class, so
        /// incrementing _ActiveChildIndex on the object returned by Peek updates the entry still on
        /// the stack.
        /// </summary>
        private class NodeInfo
        {
            internal int _TreeNode;
            internal int _ActiveChildIndex;
            
            internal NodeInfo (int treeNode, int activeChildIndex)
            {
                _TreeNode = treeNode;
                _ActiveChildIndex = activeChildIndex;
            }
        }
        
        #region Iterators
        /// <summary>
        /// Yields data in preorder. If root 0 has children [1, 2] and node 1 has child [3], the
        /// stack goes [0], [0,1], [0,1,3], then pops 3 and 1, pushes and pops 2, and pops 0,
        /// yielding 0, 1, 3, 2. The stack and lists are rebuilt each time the result is enumerated.
        /// </summary>
        public IEnumerable DepthFirstIterator()
        {
            Stack<NodeInfo> _NodeStack = new Stack<NodeInfo>();
            NodeInfo root = new NodeInfo(RootIndex,0);
            _NodeStack.Push(root);

            yield return _Nodes[RootIndex].Data;

            // Holds nodes whose children are all done. Together with the stack scan below, it
            // makes any child index reached a second time get skipped, so a node listed under two
            // parents is yielded once. Both checks are linear scans.
            List<int> treeNodesAlreadyTraversed = new List<Int32>();
            
            while(_NodeStack.Count > 0)
            {
                NodeInfo current = _NodeStack.Peek();
                int numberOfAvailableChildren = 0;
                if (_Nodes[current._TreeNode].Children != null)
                {
                    numberOfAvailableChildren = _Nodes[current._TreeNode].Children.Count;
                }
                if(current._ActiveChildIndex < numberOfAvailableChildren)
                {
                    int childTreeIndex = _Nodes[current._TreeNode].Children[current._ActiveChildIndex];
                    current._ActiveChildIndex++;
                    
                    //check for cycles in stack
                    bool isInStack = false;
                    foreach (NodeInfo nodeInStack in _NodeStack)
                    {
                        if (nodeInStack._TreeNode == childTreeIndex)
                        {
                            isInStack = true;
                            break;
                        }
                    }
                    //check for cycles in list of already traversed nodes
                    if (treeNodesAlreadyTraversed.Contains(childTreeIndex))
                    {
                        isInStack = true;
                    }
                    //if node not already in stack, traverse next child
                    if (!isInStack)
                    {
                        // Data is yielded before the push, so a node is reported when first
                        // reached, ahead of its children.
                        yield return _Nodes[childTreeIndex].Data;
                        NodeInfo childNode = new NodeInfo(childTreeIndex,0);
                        _NodeStack.Push(childNode);
                    }
                }
                else
                {
                    // A node is marked as finished and popped only after all of its child
                    // positions have been tried.
                    treeNodesAlreadyTraversed.Add(current._TreeNode);
                    _NodeStack.Pop();
                }
            }
        }

        /// <summary>
        /// Yields data level by level. For root 0 with children [1, 2] and node 1 with child [3],
        /// the output is 0, 1, 2, 3. Each child is yielded when it is enqueued, not when it is
        /// dequeued.
        /// </summary>
        public IEnumerable BreadthFirstIterator()
        {
            Queue<int> _NodeQueue = new Queue<int>();
            _NodeQueue.Enqueue(RootIndex);
            yield return _Nodes[RootIndex].Data;

            List<int> treeNodesAlreadyTraversed = new List<Int32>();
            
            while(_NodeQueue.Count > 0)
            {
                int current = _NodeQueue.Dequeue();
                treeNodesAlreadyTraversed.Add(current);
                if (_Nodes[current].Children != null)
                {
                    foreach (int child in _Nodes[current].Children)
                    {
                        // Skips a child that is already waiting in the queue or already dequeued,
                        // so a shared or looping child index is enqueued and yielded only once.
                        if (!(_NodeQueue.Contains(child) || treeNodesAlreadyTraversed.Contains(child)))
                        {
                            _NodeQueue.Enqueue(child);
                            yield return _Nodes[child].Data;
                        }
                    }
                }
            }
        }
        #endregion Iterators
        
        /// <summary>
        /// Assigns the given lists by reference without copying them.
        /// </summary>
        protected void Initialize(List<Tree_AdjacencyList_Node> nodes, List<int> removedNodeIndices)
        {
            _Nodes = nodes;
            _RemovedNodeIndices = removedNodeIndices;
        }
    }
}
