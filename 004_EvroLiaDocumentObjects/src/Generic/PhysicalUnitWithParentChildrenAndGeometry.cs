/*
 * Adds a parallelogram geometry to the parent-and-children node and recomputes it lazily. Adding
 * or removing children sets the update flag through PassGeometryChange. The next read of Geometry
 * then runs UpdateRecursively: it first brings flagged descendants up to date, then replaces this
 * node's geometry with the box surrounding its children's geometries. A value set directly is
 * therefore overwritten on the first read after any child change. The statistics methods report
 * the mean and population variance of child widths and heights.
 */
using System.Collections.Generic;

using EvroLia.Serialization;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects.Generic
{
    [XmlSerializable]
    public abstract class PhysicalUnitWithParentChildrenAndGeometry<ParentT, ChildT> : PhysicalUnitWithParentAndChildren<ParentT, ChildT>, IDocumentObjectWithParentAndGeometry, IDocumentObjectWithChildrenAndGeometry
        where ParentT : class, IDocumentObjectWithChildren
        where ChildT : class, IDocumentObjectWithParentAndGeometry
    {
        protected IntParallelogram _geometry;

        public PhysicalUnitWithParentChildrenAndGeometry()
        {
        }

        #region properties
        [XmlAttribute]
        public virtual IntParallelogram Geometry
        {
            get
            {
                // Reading the geometry always brings it up to date first, so callers never see a
                // stale box.
                UpdateRecursively();
                return _geometry;
            }
            set
            {
                _geometry = value;
            }
        }

        #endregion

        public void UpdateRecursively()
        {
            if (_geometryRequiresUpdate)
            {
                IDocumentObjectWithChildrenAndGeometry self = this;
                if (self != null)
                {
                    foreach (var item in self.Children)
                    {
                        IDocumentObjectWithChildrenAndGeometry child = item as IDocumentObjectWithChildrenAndGeometry;
                        // Children that have no children of their own are skipped here; their
                        // geometry is not derived from children.
                        if (child != null)
                            child.UpdateRecursively();
                    }

                }
                UpdateLocalProperties();
                // The flag is cleared only after the recompute, so a later child change sets it
                // again through PassGeometryChange.
                _geometryRequiresUpdate = false;

            }
        }



        protected virtual void UpdateLocalProperties()
        {

            List<IntParallelogram> objectGeometries = new List<IntParallelogram>();

            foreach (ChildT child in _children)
            {
                IDocumentObjectWithParentAndGeometry docObj = (IDocumentObjectWithParentAndGeometry)child;
                // Reading each child's Geometry also updates that child if it is still flagged.
                objectGeometries.Add(docObj.Geometry);
            }

            _geometry = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(objectGeometries);
        }

        public void GetChildWidthStatistics(out int avWidth, out int varWidth)
        {
            double avWidthD = 0;
            double varWidthD = 0;
            foreach (ChildT child in _children)
            {
                IntParallelogram childGeo = child.Geometry;
                double width = childGeo.GetWidth();
                avWidthD += width;
                varWidthD += width * width;
            }
            // With no children the divisions by zero produce NaN before conversion.
            int count = _children.Count;
            avWidthD /= (double)count;
            varWidthD /= (double)count;
            // The variance is the mean of squares minus the squared mean. For example, widths 10
            // and 20 give a mean of 15 and a mean of squares of 250, so the variance is 250 - 225
            // = 25.
            varWidthD -= avWidthD * avWidthD;

            avWidth = Constants.DoubleToInt(avWidthD);
            varWidth = Constants.DoubleToInt(varWidthD);
        }

        public void GetChildHeightStatistics(out int avHeight, out int varHeight)
        {
            double avHeightD = 0;
            double varHeightD = 0;
            foreach (ChildT child in _children)
            {
                IntParallelogram childGeo = child.Geometry;
                double height = childGeo.GetHeight();
                avHeightD += height;
                varHeightD += height * height;
            }
            int count = _children.Count;
            avHeightD /= (double)count;
            varHeightD /= (double)count;
            // Same calculation as the width statistics, applied to heights.
            varHeightD -= avHeightD * avHeightD;

            avHeight = Constants.DoubleToInt(avHeightD);
            varHeight = Constants.DoubleToInt(varHeightD);
        }
    }
}
