/*
 * A generic tree node that owns a typed list of children while keeping its own parent link. Adding
 * a child detaches it from any old parent, adds it to the list and only then sets its Parent,
 * because the parent setter checks list membership. Every add or remove calls PassGeometryChange,
 * which marks this node and its ancestors as needing a geometry update. CloneData copies the
 * subtree of children, and FinalResultEmpty asks the children whether anything was recognised.
 */
using System.Collections.Generic;

using EvroLia.Serialization;


namespace EvroLia.DocumentObjects.Generic
{
    /// <summary>
    ///  the lazy generic solution for a document object with parent and children
    ///  derive from this class if you just need a simple node-parent-child relationship
    /// </summary>
    [XmlSerializable]
    public class PhysicalUnitWithParentAndChildren<ParentT, ChildT> : PhysicalUnitWithParent<ParentT>, IDocumentObjectWithChildren
        where ParentT: class, IDocumentObjectWithChildren
        where ChildT: class, IDocumentObjectWithParent
    {
        /// <summary>
        /// Every entry here has its Parent pointing at this node; the add and remove methods keep
        /// both sides in step.
        /// </summary>
        protected DocumentObjectList<ChildT> _children = new DocumentObjectList<ChildT>();


        // +++++++++++++++++++++++++
        #region ctor & dtor
        // +++++++++++++++++++++++++

        public PhysicalUnitWithParentAndChildren()
        {
        }

        /// <summary>
        /// Builds this generic class even when called on a subclass, and copies only the children.
        /// The clone gets no parent. Subclasses with their own type or fields override it, as
        /// LineDrawingBlock does.
        /// </summary>
        public override IDocumentObject CloneData()
        {
            PhysicalUnitWithParentAndChildren<ParentT, ChildT> newDoc = new PhysicalUnitWithParentAndChildren<ParentT, ChildT>();

            foreach (ChildT child in _children)
            {
                // Each child's clone must again be a ChildT, or this cast throws.
                ChildT clonedChild = (ChildT)child.CloneData();
                newDoc.AddChild(clonedChild);
            }
            return newDoc;
        }

        public override bool FinalResultEmpty()
        {
            bool returnValue = false;

            // A node with no children counts as empty. Otherwise it is empty only if every child
            // reports empty, and the loop stops at the first child that does not.
            if (_children == null)
            {
                returnValue = true;
            }
            else if (_children.Count == 0)
            {
                returnValue = true;
            }
            else
            {
                bool forceFalse = false;
                foreach (ChildT child in _children)
                {
                    if (!child.FinalResultEmpty())
                    {
                        forceFalse = true;
                        break;
                    }
                }

                returnValue = !forceFalse;
            }

            return returnValue;
        }
        #endregion

        //*********************
        #region properties
        //*********************

        [XmlChildren]
        public IEnumerable<IDocumentObject> Children
        {
            get
            {
                return _children;
            }
        }

        public override string ToString()
        {

            return string.Format("{0}: {1} Child(ren)", GetType().ToString(), _children.Count);
        }



        #endregion

        //*******************
        #region public methods
        //*******************
        public int GetNumberOfChildren()
        {
            return _children.Count;
        }

        public IDocumentObject GetChild(int i)
        {
            return _children[i];
        }

        public int GetChildIndex(IDocumentObject childCandidate)
        {

            // Returns -1 both for objects of another type and for objects of the right type that
            // are not in the list.
            ChildT child = (childCandidate as ChildT);

            if (child == null)
            {
                return -1;
            }

            return _children.IndexOf(child);
        }

        [XmlAddChildMethod]
        public virtual void AddChild(IDocumentObject child)
        {

            IDocumentObjectWithParent childWithParent = child as IDocumentObjectWithParent;

            if (childWithParent == null)
            {
                throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
            }

            // Re-adding a current child does nothing, which keeps duplicates out of the list.
            if (childWithParent.Parent == this)
            {
                // already in database.
                return;
            }

            if (childWithParent.Parent != null)
            {
                // Detaches the child from its old parent first. The type check below comes after
                // this step, so a child of the wrong type has already left its old parent when the
                // hint is thrown.
                childWithParent.Parent.RemoveChild(child);
            }

            ChildT childGeneric = childWithParent as ChildT;
            if (childGeneric == null)
            {
                throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
            }
            // The list entry must exist before Parent is set, since the Parent setter throws
            // unless GetChildIndex finds the child.
            _children.Add(childGeneric);
            childGeneric.Parent = this;

            PassGeometryChange();
        }

        public void InsertChild(int position, IDocumentObject child)
        {

            IDocumentObjectWithParent childWithParent = child as IDocumentObjectWithParent;

            if (childWithParent == null)
            {
                throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
            }

            // A current child is left where it is; the position is not applied to it.
            if (childWithParent.Parent == this)
            {
                // already in database.
                return;
            }

            if (childWithParent.Parent != null)
            {
                childWithParent.Parent.RemoveChild(child);
            }


            ChildT childGeneric = childWithParent as ChildT;
            if (childGeneric == null)
            {
                throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
            }
            // Same order as AddChild: insert into the list, then set Parent, then flag the
            // geometry.
            _children.Insert(position, childGeneric);
            childGeneric.Parent = this;

            PassGeometryChange();
        }


        public virtual bool RemoveChild(IDocumentObject childCandidate)
        {

            ChildT child = childCandidate as ChildT;

            if (child == null)
            {
                return false;
            }


            // Clearing Parent to null is always accepted by the setter. Parent is cleared and the
            // geometry is flagged even when the child was not in this list; the return value tells
            // whether it was.
            child.Parent = null;
            bool returnValue = _children.Remove(child);

            PassGeometryChange();
            return returnValue;
        }

        public virtual void RemoveAllChildren()
        {
            // Removes from the end so no remaining entries shift. Each removal flags the geometry
            // again.
            while (_children.Count > 0)
            {
                RemoveChild(_children[_children.Count - 1]);
            }
        }
        public virtual void RemoveChild(int i)
        {
            // An index outside the list makes the list access fail before any state changes.
            ChildT child = _children[i];
            child.Parent = null;
            _children.RemoveAt(i);

            PassGeometryChange();
        }

        public bool HasDescendant(IDocumentObject otherDocObj)
        {
            IDocumentObjectWithParent otherDocObjWithParent = otherDocObj as IDocumentObjectWithParent;
            if (otherDocObjWithParent == null)
            {
                return false;
            }
            // Delegates to HasAncestor, which starts at the other object itself, so a node counts
            // as its own descendant.
            return otherDocObjWithParent.HasAncestor(this);
        }
        #endregion

    }
}
