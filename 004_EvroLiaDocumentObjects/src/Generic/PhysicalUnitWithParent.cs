/*
 * Adds a typed parent link to PhysicalUnit, plus helpers that walk that link upward. The Parent
 * setter takes only a ParentT that already lists this object among its children. A parent's add
 * method must therefore put the child in its list first and set Parent afterwards, as
 * PhysicalUnitWithParentAndChildren does. IsChildOf, IsSiblingOf, GetAncestorOfType and
 * HasAncestor all compare parents by reference.
 */
namespace EvroLia.DocumentObjects.Generic
{
    public abstract class PhysicalUnitWithParent<ParentT> : PhysicalUnit, IDocumentObjectWithParent
        where ParentT: class, IDocumentObjectWithChildren
    {
        /// <summary>
        /// Holds null while the object is detached. Otherwise it holds the node whose child list
        /// contains this object.
        /// </summary>
        protected ParentT _parent;


        // +++++++++++++++++++++++++
        #region ctor & dtor
        // +++++++++++++++++++++++++

        public PhysicalUnitWithParent()
        {
        }
        #endregion

        //*********************
        #region properties
        //*********************

        public IDocumentObjectWithChildren Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // allow for setting to null

                if (value == null)
                {
                    _parent = null;
                    return;
                }


                // check type
                if (value is ParentT)
                {
                    // A parent of the right type that does not yet list this object is rejected
                    // with the same wrong-type hint as a parent of the wrong type.
                    if (value.GetChildIndex(this) != -1)
                    {
                        _parent = (value as ParentT);
                    }
                    else
                    {
                        throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
                    }

                }
                else
                {
                    throw new EvroLia.Messaging.Hint(EvroLia.Messaging.HintType.DocumentObject_TryingToAddChildWithWrongType);
                }

            }
        }
        public override string ToString()
        {
            return string.Format("{0}:", GetType().ToString());
        }

        #endregion

        //*******************
        #region public methods
        //*******************

        public bool IsChildOf(IDocumentObjectWithChildren other)
        {
            // Compares references, so passing null is true for an object with no parent.
            return (_parent == other);
        }

        public bool IsSiblingOf(IDocumentObject other)
        {
            IDocumentObjectWithParent otherNodeWithParent = other as IDocumentObjectWithParent;
            if (otherNodeWithParent == null)
            {
                return false;
            }
            // Two parentless objects count as siblings because both parents are null, and an
            // object is its own sibling.
            return (_parent == otherNodeWithParent.Parent);
        }

        public IDocumentObjectWithChildren GetAncestorOfType(System.Type type)
        {
            IDocumentObjectWithParent currentObject = this;
            IDocumentObjectWithChildren ancestorSoFar = null;



            // Matches the exact runtime type only, not subclasses. This object counts only if it
            // also has children.
            if (GetType() == type)
            {
                ancestorSoFar = (this as IDocumentObjectWithChildren); // its me !!
            }

            while (ancestorSoFar == null)
            {
                ancestorSoFar = currentObject.Parent;
                // A null parent fails this test and ends the walk, so the method returns null when
                // no ancestor matches. For example, searching for Page from a line inside a block
                // inside a page first tests the block, then moves up and finds the page.
                if (ancestorSoFar is IDocumentObjectWithChildren)
                {
                    if (!(ancestorSoFar.GetType() == type))
                    {
                        ancestorSoFar = null;
                        currentObject = (currentObject.Parent as IDocumentObjectWithParent);
                    }
                    else
                    {
                        break;
                    }
                }
                else
                {
                    break;
                }

                // Stops when the parent reached cannot itself have a parent, so the walk cannot go
                // further up.
                if (currentObject == null)
                {
                    break;
                }
            }

            return ancestorSoFar;
        }

        /// <summary>
        /// Starts at this object, so an object counts as its own ancestor.
        /// </summary>
        public bool HasAncestor(IDocumentObjectWithChildren otherDocObj)
        {
            bool returnValue = false;

            IDocumentObjectWithParent currentObject = this;
            while (currentObject != null)
            {
                // Passing null returns true as soon as an object with no parent is reached.
                if (currentObject == otherDocObj || currentObject.Parent == otherDocObj)
                {
                    returnValue = true;
                    break;
                }

                currentObject = (currentObject.Parent as IDocumentObjectWithParent);
            }

            return returnValue;
        }

        #endregion

    }
}
