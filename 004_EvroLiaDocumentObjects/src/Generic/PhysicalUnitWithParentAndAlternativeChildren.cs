using System;
using System.Collections.Generic;

using EvroLia.Geometry;
using EvroLia.Serialization;
using EvroLia.Messaging;

namespace EvroLia.DocumentObjects.Generic
{
  /// <summary>
  /// The only difference to PhysicalUnitWithParentAndChildren is that the children are 
  /// organized in an AlternativeDocumentObjectList
  /// </summary>
  [XmlSerializable]
  public class PhysicalUnitWithParentAndAlternativeChildren<ParentT, ChildT> : PhysicalUnitWithParent<ParentT>,
    IDocumentObjectWithChildren
    where ParentT : class, IDocumentObjectWithChildren
    where ChildT : class, IDocumentObjectWithParent, IDocumentObjectWithDataComparisonAndSource
  {
    protected AlternativeDocumentObjectList<ChildT> _children = new AlternativeDocumentObjectList<ChildT>();

    public PhysicalUnitWithParentAndAlternativeChildren()
    {
    }

    #region IDocumentObject related

    /// <summary>
    /// The copy holds only clones of the children; the parent link and data of subclasses are not
    /// carried over unless a subclass overrides this.
    /// </summary>
    public override IDocumentObject CloneData()
    {
      PhysicalUnitWithParentAndAlternativeChildren<ParentT, ChildT> newObject = 
        new PhysicalUnitWithParentAndAlternativeChildren<ParentT, ChildT>();

      ChildT tempChild;
      foreach (ChildT child in this._children)
      {
        tempChild = (ChildT)child.CloneData();
        newObject.AddChild(tempChild);
      }

      return newObject;
    }

    /// <summary>
    /// This function checks whether this object has an empty final result, i.e.
    /// whether it has empty children
    /// </summary>
    /// <returns>True if the lowest level document object in the parental tree starting with this node
    /// is empty, false otherwise.</returns>
    public override bool FinalResultEmpty()
    {
      bool finalResultIsEmpty = false;

      // No children, or only children whose own final result is empty, counts as an empty final
      // result; the check goes down the tree recursively.
      if (_children == null)
        finalResultIsEmpty = true;
      else if (_children.Count == 0)
        finalResultIsEmpty = true;
      else
      {
        bool finalResultOfSomeChildIsNotEmpty = false;

        foreach (ChildT child in _children)
          if (!child.FinalResultEmpty())
          {
            finalResultOfSomeChildIsNotEmpty = true;
            break;
          }
        finalResultIsEmpty = !finalResultOfSomeChildIsNotEmpty;
      }

      return finalResultIsEmpty;
    }

    public override string ToString()
    {
      return String.Format("{0}: {1} Child(ren)", this.GetType().ToString(), _children.Count);
    }
    #endregion

    #region IDocumentObjectWithChildren

    #region Properties

    /// <summary>
    /// A list of IDocumentObjects, which are not necessarily of the same kind as 
    /// the class which implements this interface.
    /// 
    /// Child readout method
    /// </summary>
    [XmlChildren]
    public IEnumerable<IDocumentObject> 
      Children
    {
      // This exposes the live list, so callers who change it bypass AddChild and the parent links
      // it maintains.
      get { return _children; }
    }

    /// <summary>
    /// The number of children in this class.
    /// </summary>
    /// <returns>The number of children</returns>
    public int GetNumberOfChildren()
    {
      return _children.Count;
    }

    /// <summary>
    /// Method for index-based readout of the children
    /// </summary>
    /// <param name="i">Index</param>
    /// <returns>i-th child, as is in the internal data container</returns>
    public IDocumentObject GetChild(int i)
    {
      return _children[i];
    }
    
    #endregion

    /// <summary>
    /// Method for children, which are _not_ of type IDocumentObjectWithChildren
    /// Returns the internal list index of the child if an equal child is found
    /// in this class, returns -1 otherwise.
    /// </summary>
    /// <param name="childCandidate">child to search for in list</param>
    /// <returns>index of child in list, -1 if nof found or if childCandidate doesn't even implement ChildT</returns>
    public int
      GetChildIndex(IDocumentObject childCandidate)
    {
      // A candidate that is not a ChildT cannot be in the list, so -1 is returned without
      // searching.
      ChildT castedChild = childCandidate as ChildT;
      if (castedChild == null)
        return -1;

      return _children.IndexOf(castedChild);
    }

    /// <summary>
    /// Adds children, which are not necessarily of the same kind as the class 
    /// which implements this interface. This class also controls the back-pointer 
    /// which is always present in these generic classes, i.e. the parent pointer.
    /// 
    /// Child writing method
    /// </summary>
    /// <param name="child">The child to add</param>
    [XmlAddChildMethod]
    public virtual void
      AddChild(IDocumentObject child)
    {
      // Do an explicit cast if the child implements the IDocumentObjectWithParent interface
      IDocumentObjectWithParent childWithBackpointer = child as IDocumentObjectWithParent;

      // Objects without a parent link are rejected, because the tree relies on every child
      // pointing back to its parent.
      if (childWithBackpointer == null)
        throw new Hint(HintType.HintPreconditionFailed);

      // If the child already has a parent, 
      //remove the link from the child's parent to the child
      if (childWithBackpointer.Parent != null)
        childWithBackpointer.Parent.RemoveChild(child);

      // The child is detached from its old parent before the type check, so a child of the wrong
      // type is left detached when the Hint is thrown.
      ChildT castedChild = childWithBackpointer as ChildT;

      if (castedChild == null)
        throw new Hint(HintType.HintPreconditionFailed);

      // Insert the child into the class's dynamic structure
      _children.Add(castedChild);

      // Finally set the proper back link from the child to this class
      castedChild.Parent = this;

    }

    /// <summary>
    /// Inserts a child on a certain position, which is not documented to
    /// be reachable otherwise. This class also controls the back-pointer 
    /// which is always present in these generic classes, i.e. the parent pointer.
    /// </summary>
    /// <param name="position">Position to insert this element in</param>
    /// <param name="child">Document object to add to this object</param>
    /// <remarks>This function was specifically required for reloading the
    /// segmentation result. This method is not marked with the
    /// XmlAddChildMethod attribute.</remarks>
    public virtual void
      InsertChild(int position, IDocumentObject child)
    {
      // Do an explicit cast if the child implements the IDocumentObjectWithParent interface
      IDocumentObjectWithParent childWithBackpointer = child as IDocumentObjectWithParent;

      if(childWithBackpointer == null)
        throw new Hint(HintType.HintPreconditionFailed);

      // If the child already has a parent, 
      //remove the link from the child's parent to the child
      if (childWithBackpointer.Parent != null)
        childWithBackpointer.Parent.RemoveChild(child);

      // As in AddChild, the old parent loses the child even when the type check below then fails.
      ChildT castedChild = childWithBackpointer as ChildT;

      if (castedChild == null)
        throw new Hint(HintType.HintPreconditionFailed);

      // Insert the child into the class's dynamic structure
      _children.Insert(position, castedChild);

      // Finally set the proper back link from the child to this class
      castedChild.Parent = this;
    }

    /// <summary>
    /// Removes an (existing) child from the dynamic data structure by reference.
    /// </summary>
    /// <param name="childCandidate">Child to remove</param>
    /// <returns>True if the child was found in this objects container and could be 
    /// deleted, false otherwise (e.g. child's type was wrong)</returns>
    public bool
      RemoveChild(IDocumentObject childCandidate)
    {
      // The back link is cleared before the removal, so an object that is not in this list still
      // loses its parent link.
      ChildT castedChild = childCandidate as ChildT;

      if (castedChild == null)
        return false;

      // Erase the back link from the child
      castedChild.Parent = null;

      // Return the success code from the Remove function of the list
      return _children.Remove(castedChild);
    }

    /// <summary>
    /// Removes an (existing) child from the dynamic data structure by index.
    /// </summary>
    /// <param name="i">The i-th child is removed</param>
    public void
      RemoveChild(int i)
    {
      // An index out of range throws before any link is changed.
      ChildT child = _children[i];
      // Erase the back link from the child
      child.Parent = null;

      _children.RemoveAt(i);
    }

    public bool HasDescendant(IDocumentObject otherDocObj)
    {
      IDocumentObjectWithParent otherDocObjWithParent = otherDocObj as IDocumentObjectWithParent;
      // This assumes the object has a parent link; an object without one leads to a null
      // dereference.
      return otherDocObjWithParent.HasAncestor(this);
    }


    #endregion

    #region Additional methods

    /// <summary>
    /// Merges two document objects of the same kind, using some strategy
    /// </summary>
    public void Merge(PhysicalUnitWithParentAndAlternativeChildren<ParentT, ChildT> other, MergeStrategy strategy)
    {
      // The merge result is built before the list is cleared, because the merge reads from the
      // current children.
      AlternativeDocumentObjectList<ChildT> merged = _children.Merge(other._children, strategy);

      _children.Clear();
      ChildT tempReProposal;
      foreach (ChildT element in merged)
      {
        // Clones are added instead of the merged elements, so this object does not take ownership
        // of children that still belong to the other object.
        tempReProposal = (ChildT)element.CloneData();
        this.AddChild(tempReProposal);
      }
    }
    #endregion
  }
}
