/*
 * Base for all document objects, holding the flag that says a derived geometry is stale.
 * PassGeometryChange sets that flag and repeats it on each ancestor that is a PhysicalUnit. The
 * virtual defaults give a blank clone, zero confidence and a result that is not empty.
 */
namespace EvroLia.DocumentObjects
{
    public class PhysicalUnit: IDocumentObject
    {
        #region members

        protected bool _geometryRequiresUpdate;

        #endregion
        // +++++++++++++++++++++
        #region properties
        // +++++++++++++++++++++

        public bool GeometryRequiresUpdate
        {
            get
            {
                return _geometryRequiresUpdate;
            }
        }
        

        #endregion

        // +++++++++++++++++++++
        #region ctor & dtor
        // +++++++++++++++++++++

        public PhysicalUnit()
        {
            // Starts clean; only PassGeometryChange sets the flag, and only a geometry update
            // clears it.
            _geometryRequiresUpdate = false;
        }

        #endregion

        #region public methods

        public virtual IDocumentObject CloneData()
        {
            PhysicalUnit newPhysicalUnit = new PhysicalUnit();
            return newPhysicalUnit;
        }

        public virtual int GetTotalConfidence()
        {
            return 0;
        }

        public virtual bool FinalResultEmpty()
        {
            bool returnValue = false;
            return returnValue;
        }

        #endregion

        #region helper functions

        protected void PassGeometryChange()
        {

            // The flag is set here before passing the change up, so every node on the path to the
            // root is marked.
            _geometryRequiresUpdate = true;

            // if I have a parent, give it a hint as well
            IDocumentObjectWithParent PhysicalUnitWithParent = this as IDocumentObjectWithParent;
            if (PhysicalUnitWithParent is IDocumentObjectWithParent)
            {
                // The walk stops at the first parent that is null or is not a PhysicalUnit.
                PhysicalUnit parent = PhysicalUnitWithParent.Parent as PhysicalUnit;
                if (parent is PhysicalUnit)
                {
                    parent.PassGeometryChange();
                }
            }
        }



        #endregion
    }
}
