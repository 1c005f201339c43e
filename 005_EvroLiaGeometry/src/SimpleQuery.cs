/*
 * Answers window queries by brute force: each geometry added through AddCollectionEntry is tested
 * against the window in insertion order, with no index. Each overload converts its window to a
 * DoubleParallelogram by explicit casts and then delegates to the one test loop.
 */
using System.Collections.Generic;

namespace EvroLia.Geometry {
    public class SimpleQuery<TNumberType, TPointType> : IGeometryQuery<TNumberType, TPointType> {

        /// <summary>
        /// Entries keep their insertion order, and adding the same entry twice means it can be
        /// returned twice.
        /// </summary>
        List<IGeometry<TNumberType, TPointType>> _geoCollection = new List<IGeometry<TNumberType, TPointType>>();

        public void AddCollectionEntry(IGeometry<TNumberType, TPointType> newEntry) {
            _geoCollection.Add(newEntry);
        }

        public ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(DoubleParallelogram window) {
            List<IGeometry<TNumberType, TPointType>> erg = new List<IGeometry<TNumberType, TPointType>>();
            PositionInformation relPos;
            foreach (var element in _geoCollection) {
                // The geometry itself computes where it lies relative to the window and hands the
                // result back through relPos.
                element.GetRelativePosition(window, out relPos);
                // Only elements whose position passes this check go into a new list; if none pass,
                // the list is returned empty.
                if (relPos.OtherEnclosesThis_Or_ThisAtBoundaryOfOther()) {
                    erg.Add(element);
                }
            }
            return erg;
        }

        public ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(IntParallelogram window) {
            DoubleParallelogram doublePW = (DoubleParallelogram)window;
            return FindAllObjectsInsideWindow(doublePW);
        }

        public ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(DoubleParaxialRectangle window) {
            DoubleParallelogram doublePW = (DoubleParallelogram)window;
            return FindAllObjectsInsideWindow(doublePW);
        }

        public ICollection<IGeometry<TNumberType, TPointType>> FindAllObjectsInsideWindow(IntParaxialRectangle window) {
            DoubleParaxialRectangle doublePW = (DoubleParaxialRectangle)window;
            // The integer rectangle is first cast to a double rectangle, so it can reuse that
            // type's cast to a parallelogram.
            DoubleParallelogram d = (DoubleParallelogram)doublePW;
            return FindAllObjectsInsideWindow(d);
        }

    }
}
