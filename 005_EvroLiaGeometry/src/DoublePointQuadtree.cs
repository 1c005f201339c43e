/*
 * Builds a point quadtree over an axis-aligned cell and answers rectangular window queries.
 * Initialize copies the points. When a cell holds more than the shared static capacity, Subdivide
 * splits it into four quarter cells through the child constructors, and after that only the leaves
 * keep points. A query starts at the root, skips any cell whose rectangle misses the window, and
 * tests the points of each leaf it reaches.
 */
using System.Collections.Generic;

namespace EvroLia.Geometry
{
    public class DoublePointQuadtree
    {
        /// <summary>
        /// The field is static, so the five-argument constructor changes the threshold for every
        /// tree built afterwards. A cell splits only when its count is strictly greater than this
        /// value, so with 5 a cell of 6 points splits and a cell of 5 stays a leaf.
        /// </summary>
        protected static int _capacity = 5;// Must be at least 1

        protected DoubleVector2D _center = new DoubleVector2D(0, 0);
        protected double _halfWidth;       // half width
        protected double _halfHeight;      // half height
        /// <summary>
        /// Either all four entries are null or Subdivide fills all four, which is why IsLeaf checks
        /// only index 0. Index 0 takes points with X and Y below the center, 1 takes X at or above
        /// with Y below, 2 takes X below with Y at or above, and 3 takes both at or above.
        /// </summary>
        protected DoublePointQuadtree[] _children = new DoublePointQuadtree[4];

        private List<DoubleVector2D> _points = new List<DoubleVector2D>();

        public DoublePointQuadtree()
        {

        }

        /// <summary>
        /// Sets the shared static capacity before building; the tree keeps a copy of the points
        /// list, so the caller's list is left as it is.
        /// </summary>
        public DoublePointQuadtree(int capacity,
                                   DoubleVector2D center,
                                   double halfWidth,
                                   double halfHeight,
                                   List<DoubleVector2D> points)
        {
            _capacity = capacity;
            Initialize(center, halfWidth, halfHeight, points);
        }

        public DoublePointQuadtree(DoubleVector2D center,
                                   double halfWidth,
                                   double halfHeight,
                                   List<DoubleVector2D> points)
        {
            Initialize(center, halfWidth, halfHeight, points);
        }

        /// <summary>
        /// Matches are appended to pointsFound without clearing it first. Each stored point lives
        /// in exactly one leaf, so it is added at most once per call, in depth-first child order 0
        /// to 3.
        /// </summary>
        public void FindAllPointsInsideWindow(DoubleParaxialRectangle window,
                                              bool includingBoundary,
                                              ref List<DoubleVector2D> pointsFound)
        {
            DoubleParaxialRectangle rect = new DoubleParaxialRectangle(_center.X - _halfWidth, _center.X + _halfWidth,
                                                                       _center.Y - _halfHeight, _center.Y + _halfHeight);

            short ot = -1;
            // If the window misses this cell, none of its descendants is visited.
            if (window.Intersects(rect, out ot))
            {
                if (IsLeaf())
                {
                    foreach (DoubleVector2D p in _points)
                    {
                        bool onBoundary = false;

                        // A point the window encloses is always taken. A point it does not enclose
                        // is taken only when boundary points are wanted and Encloses flagged it as
                        // on the boundary.
                        if (window.Encloses(p, out onBoundary))
                            pointsFound.Add(p);
                        else
                        {
                            if (includingBoundary)
                            {
                                if (onBoundary)
                                    pointsFound.Add(p);
                            }
                        }
                    }
                }
                else
                {
                    _children[0].FindAllPointsInsideWindow(window, includingBoundary, ref pointsFound);
                    _children[1].FindAllPointsInsideWindow(window, includingBoundary, ref pointsFound);
                    _children[2].FindAllPointsInsideWindow(window, includingBoundary, ref pointsFound);
                    _children[3].FindAllPointsInsideWindow(window, includingBoundary, ref pointsFound);
                }
            }
        }

        // private functions

        private void Initialize(DoubleVector2D center,
                                double halfWidth,
                                double halfHeight,
                                List<DoubleVector2D> points)
        {
            _center = center;
            _halfWidth = halfWidth;
            _halfHeight = halfHeight;
            // A new list is made so the Clear at the end of Subdivide never empties the caller's
            // list or the parent's list.
            _points = new List<DoubleVector2D>(points);
            // Splitting recurses through the child constructors until each leaf holds at most
            // _capacity points. Many identical points all land in one quadrant each time, so they
            // keep splitting until the cell can no longer be halved in floating point.
            if (_points.Count > _capacity &&
                (_center.X + _halfWidth / 2.0 != _center.X || _center.Y + _halfHeight / 2.0 != _center.Y))
            {
                Subdivide();
            }
        }

        private bool IsLeaf()
        {
            bool ret = false;
            if (_children[0] == null)
            {
                ret = true;
            }
            return ret;
        }

        private void Subdivide()
        {
            List<DoubleVector2D> _child1Points = new List<DoubleVector2D>();
            List<DoubleVector2D> _child2Points = new List<DoubleVector2D>();
            List<DoubleVector2D> _child3Points = new List<DoubleVector2D>();
            List<DoubleVector2D> _child4Points = new List<DoubleVector2D>();

            // distribute points to different children
            foreach (DoubleVector2D p in _points)
            {
                // Points are split by comparison with the center alone, and ties go to the larger
                // side: with center (0,0), the point (0,-1) goes to index 1 and (0,0) itself goes
                // to index 3.
                if (p.X < _center.X)
                {
                    if (p.Y < _center.Y)
                    {
                        _child1Points.Add(p);
                    }
                    else
                    {
                        _child3Points.Add(p);
                    }
                }
                else
                {
                    if (p.Y < _center.Y)
                    {
                        _child2Points.Add(p);
                    }
                    else
                    {
                        _child4Points.Add(p);
                    }
                }
            }

            // A parent centered at (0,0) with half sizes 8 and 4 gives children with half sizes 4
            // and 2, centered at (±4, ±2).
            double childHalfWidth = _halfWidth / 2.0;
            double childHalfHeight = _halfHeight / 2.0;

            // child 1
            DoubleVector2D childCenter = new DoubleVector2D(_center.X - childHalfWidth, _center.Y - childHalfHeight);
            // The child constructor runs Initialize, so the child may split again before the next
            // quadrant is built.
            _children[0] = new DoublePointQuadtree(childCenter, childHalfWidth, childHalfHeight, _child1Points);

            // child 2
            childCenter = new DoubleVector2D(_center.X + childHalfWidth, _center.Y - childHalfHeight);
            _children[1] = new DoublePointQuadtree(childCenter, childHalfWidth, childHalfHeight, _child2Points);

            // child 3
            childCenter = new DoubleVector2D(_center.X - childHalfWidth, _center.Y + childHalfHeight);
            _children[2] = new DoublePointQuadtree(childCenter, childHalfWidth, childHalfHeight, _child3Points);

            // child 4
            childCenter = new DoubleVector2D(_center.X + childHalfWidth, _center.Y + childHalfHeight);
            _children[3] = new DoublePointQuadtree(childCenter, childHalfWidth, childHalfHeight, _child4Points);

            // clear our own point list
            _points.Clear();
        }
    }
}
