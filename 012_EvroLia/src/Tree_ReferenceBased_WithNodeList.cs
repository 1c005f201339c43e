/*
 * Extends the reference-based tree with a flat list that records nodes in the order they were
 * added, with the root at position 0, so each node can also be found by a number. Only the
 * InsertNode overloads declared here append to that list and report the node's position through
 * index. The inherited InsertNode overloads and RemoveNode leave the list untouched, so a position
 * once given keeps naming the same node.
 */
using System.Collections.Generic;

namespace EvroLia
{
    public class Tree_ReferenceBased_WithNodeList<TData,TCosts> : Tree.Tree_ReferenceBased<TData,TCosts>
    {
        #region Fields
        /// <summary>
        /// Position 0 holds the root; entries are only appended.
        /// </summary>
        protected List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node> _nodes;
        #endregion Fields
        
        #region Constructors
        /// <summary>
        /// The base parameterless constructor runs first and sets a root of its own. This
        /// assignment replaces it, so Root and _nodes[0] are the same object.
        /// </summary>
        public Tree_ReferenceBased_WithNodeList()
        {
            Root = new Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node();
            _nodes = new List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node>();
            _nodes.Add(Root);
        }

        public Tree_ReferenceBased_WithNodeList(TData data, TCosts costs)
        {
            Root = new Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node(data, costs);
            _nodes = new List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node>();
            _nodes.Add(Root);
        }

        public Tree_ReferenceBased_WithNodeList(TData data)
        {
            Root = new Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node(data, default(TCosts));
            _nodes = new List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node>();
            _nodes.Add(Root);
        }

        /// <summary>
        /// Takes other's root and list by reference, so inserts through either tree show in both.
        /// </summary>
        public Tree_ReferenceBased_WithNodeList(Tree_ReferenceBased_WithNodeList<TData,TCosts> other)
        {
            Initialize(other.Root);
            _nodes = other._nodes;
        }
        #endregion Constructors
        
        #region Set functions
        /// <summary>
        /// The position is Count - 1 after the append. On a fresh tree, whose list holds only the
        /// root, the first call returns 1. parent does not have to be in _nodes for the new node to
        /// be recorded.
        /// </summary>
        public Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node InsertNode(out int index, Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node parent, 
            TData data, TCosts costs)
        {
            Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node insert = new Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node(data, costs);
            if (parent.Children == null)
            {
                parent.Children = new List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node>();
            }
            
            insert.Parent = parent;
            parent.Children.Add(insert);
            _nodes.Add(insert);
            index = _nodes.Count - 1;
            
            return insert;
        }

        /// <summary>
        /// Same as the overload above, but the new node gets default data and costs.
        /// </summary>
        public Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node InsertNode(out int index, Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node parent)
        {
            Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node insert = new Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node();
            if (parent.Children == null)
            {
                parent.Children = new List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node>();
            }
            
            insert.Parent = parent;
            parent.Children.Add(insert);
            _nodes.Add(insert);
            index = _nodes.Count - 1;

            return insert;
        }
        #endregion Set functions
        
        protected void Initialize(Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node root, List<Tree.Tree_ReferenceBased<TData,TCosts>.Tree_ReferenceBased_Node> nodes)
        {
            _root = root;
        }
    }
}
