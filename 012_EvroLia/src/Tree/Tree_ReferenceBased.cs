/*
 * Holds a generic tree as linked node objects: each node references its parent and keeps a list of
 * child nodes, and the tree itself keeps only the root. InsertNode creates a node under a given
 * parent and links both directions. RemoveNode unlinks a node and moves its children up to its
 * parent. The two iterators walk from Root along child lists, yielding data in depth-first
 * preorder or breadth-first level order, and skip any node reached a second time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace EvroLia.Tree
{
    public class Tree_ReferenceBased<TData,TCosts>
    {
        /// <summary>
        /// Public so callers can hold nodes and pass them back to InsertNode and RemoveNode. Equals
        /// is not overridden, so List.Remove and Contains match the exact object, and two nodes
        /// with equal data are still distinct.
        /// </summary>
        public class Tree_ReferenceBased_Node
        {
            protected TData _data;
            protected TCosts _costs;
            protected Tree_ReferenceBased_Node _parent;
            /// <summary>
            /// Null until the node gets its first child.
            /// </summary>
            protected List<Tree_ReferenceBased_Node> _children;
            
            public Tree_ReferenceBased_Node()
            {
                Initialize(default(TData), default(TCosts));
            }

            public Tree_ReferenceBased_Node(TData data, TCosts costs)
            {
                Initialize(data, costs);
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

            public Tree_ReferenceBased_Node Parent
            {
                get { return _parent; }
                internal set { _parent = value; }
            }
            
            public List<Tree_ReferenceBased_Node> Children
            {
                get { return _children; }
                internal set { _children = value; }
            }
            
            /// <summary>
            /// Parent and Children are left untouched, so a new node is a parentless leaf until
            /// InsertNode links it.
            /// </summary>
            protected void Initialize(TData data, TCosts costs)
            {
                _data = data;
                _costs = costs;
            }
        }

        #region Fields
        /// <summary>
        /// The only reference the tree keeps; nodes are found only by following child lists from
        /// here.
        /// </summary>
        protected Tree_ReferenceBased_Node _root;
        #endregion Fields
        
        #region Constructors
        public Tree_ReferenceBased()
        {
            // The root gets default data and costs, and it has no parent.
            Root = new Tree_ReferenceBased_Node();
        }

        public Tree_ReferenceBased(TData data, TCosts costs)
        {
            Root = new Tree_ReferenceBased_Node(data, costs);
        }

        public Tree_ReferenceBased(TData data)
        {
            Root = new Tree_ReferenceBased_Node(data, default(TCosts));
        }
        #endregion Constructors
        
        #region Set functions
        /// <summary>
        /// parent must not be null. A node that is not reachable from Root is also accepted, but
        /// the new node is then never visited by the iterators. The returned reference is what
        /// callers later pass back as a parent or to RemoveNode.
        /// </summary>
        public Tree_ReferenceBased_Node InsertNode(Tree_ReferenceBased_Node parent, TData data, TCosts costs)
        {
            Tree_ReferenceBased_Node insert = new Tree_ReferenceBased_Node(data, costs);
            if (parent.Children == null)
            {
                parent.Children = new List<Tree_ReferenceBased_Node>();
            }
            
            insert.Parent = parent;
            parent.Children.Add(insert);
            
            return insert;
        }

        /// <summary>
        /// Same linking as the overload above, but with default data and costs.
        /// </summary>
        public Tree_ReferenceBased_Node InsertNode(Tree_ReferenceBased_Node parent)
        {
            Tree_ReferenceBased_Node insert = new Tree_ReferenceBased_Node();
            if (parent.Children == null)
            {
                parent.Children = new List<Tree_ReferenceBased_Node>();
            }
            
            insert.Parent = parent;
            parent.Children.Add(insert);

            return insert;
        }
        
        /// <summary>
        /// Moves the waste node's children, in order, to the end of its parent's child list and
        /// clears the node's links. Passing the root throws because its parent is null, and a node
        /// that was already removed has no parent either; the tree is then left unchanged.
        /// </summary>
        public void RemoveNode(Tree_ReferenceBased_Node waste)
        {
            Tree_ReferenceBased_Node parent = waste.Parent;
            // Done first, so a node without a parent throws before its children are detached, and
            // the parent's list no longer holds waste when the children are added.
            parent.Children.Remove(waste);
            waste.Parent = null;
            
            //if waste node has children, add them to its parent before removal
            List<Tree_ReferenceBased_Node> childrenList = null;
            if (waste.Children != null)
            {
                childrenList = waste.Children;
                waste.Children = null;
            }

            if (childrenList != null)
            {
                foreach (Tree_ReferenceBased_Node child in childrenList)
                {
                    parent.Children.Add(child);
                    child.Parent = parent;
                }
            }
        }
        #endregion Set functions

        #region Get functions
        /// <summary>
        /// The public setter replaces the whole tree as the iterators see it; nothing checks the
        /// new root's Parent or children.
        /// </summary>
        public Tree_ReferenceBased_Node Root
        {
            get {return _root;}
            set {_root = value;}
        }
        #endregion Get functions

        #region Iterators
        /// <summary>
        /// Pairs a node with the position of its next unvisited child. It is a class, so the
        /// increment done through Peek updates the stacked entry.
        /// </summary>
        private class NodeInfo
        {
            internal Tree_ReferenceBased_Node _TreeNode;
            internal int _ActiveChildIndex;
            
            internal NodeInfo (Tree_ReferenceBased_Node treeNode, int activeChildIndex)
            {
                _TreeNode = treeNode;
                _ActiveChildIndex = activeChildIndex;
            }
        }

        /// <summary>
        /// Yields data in preorder. With root A having children [B, C] and B having child [D], the
        /// output is A, B, D, C.
        /// </summary>
        public IEnumerable DepthFirstIterator()
        {
            Stack<NodeInfo> _NodeStack = new Stack<NodeInfo>();
            NodeInfo root = new NodeInfo(Root, 0);
            _NodeStack.Push(root);

            yield return Root.Data;

            // Holds nodes whose children are all done. A child that is already on the stack (an
            // ancestor) or already finished is skipped, so a loop back or a node linked under two
            // parents is yielded once.
            List<Tree_ReferenceBased_Node> treeNodesAlreadyTraversed = new List<Tree_ReferenceBased_Node>();
            
            while(_NodeStack.Count > 0)
            {
                NodeInfo current = _NodeStack.Peek();
                int numberOfAvailableChildren = 0;
                if (current._TreeNode.Children != null)
                {
                    numberOfAvailableChildren = current._TreeNode.Children.Count;
                }
                if(current._ActiveChildIndex < numberOfAvailableChildren)
                {
                    Tree_ReferenceBased_Node childTreeNode = current._TreeNode.Children[current._ActiveChildIndex];
                    current._ActiveChildIndex++;
                    
                    //check for cycles in stack
                    bool isInStack = false;
                    foreach (NodeInfo nodeInStack in _NodeStack)
                    {
                        if (nodeInStack._TreeNode == childTreeNode)
                        {
                            isInStack = true;
                            break;
                        }
                    }
                    //check for cycles in list of already traversed nodes
                    if (treeNodesAlreadyTraversed.Contains(childTreeNode))
                    {
                        isInStack = true;
                    }
                    //if node not already in stack, traverse next child
                    if (!isInStack)
                    {
                        // Yielded before the push, so a node is reported when first reached.
                        yield return childTreeNode.Data;
                        NodeInfo childNode = new NodeInfo(childTreeNode,0);
                        _NodeStack.Push(childNode);
                    }
                }
                else
                {
                    treeNodesAlreadyTraversed.Add(current._TreeNode);
                    _NodeStack.Pop();
                }
            }
        }

        /// <summary>
        /// Yields level by level. For root A with children [B, C] and B having child [D], the
        /// output is A, B, C, D. Data is yielded at enqueue time.
        /// </summary>
        public IEnumerable BreadthFirstIterator()
        {
            Queue<Tree_ReferenceBased_Node> _NodeQueue = new Queue<Tree_ReferenceBased_Node>();
            _NodeQueue.Enqueue(Root);
            yield return Root.Data;
            
            List<Tree_ReferenceBased_Node> treeNodesAlreadyTraversed = new List<Tree_ReferenceBased_Node>();
            
            while(_NodeQueue.Count > 0)
            {
                Tree_ReferenceBased_Node current = _NodeQueue.Dequeue();
                treeNodesAlreadyTraversed.Add(current);
                if (current.Children != null)
                {
                    foreach (Tree_ReferenceBased_Node child in current.Children)
                    {
                        // Both Contains calls are linear scans that compare by reference.
                        if (!(_NodeQueue.Contains(child) || treeNodesAlreadyTraversed.Contains(child)))
                        {
                            _NodeQueue.Enqueue(child);
                            yield return child.Data;
                        }
                    }
                }
            }
        }
        #endregion Iterators
        
        /// <summary>
        /// Sets the root field directly, without going through the Root property.
        /// </summary>
        protected void Initialize(Tree_ReferenceBased_Node root)
        {
            _root = root;
        }
    }
}
