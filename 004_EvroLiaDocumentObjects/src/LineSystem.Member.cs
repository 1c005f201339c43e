/*
 * Describes a text line by a baseline start point, a baseline direction vector, a capital height
 * and a point size. GetLineSystemBasedGeometry turns these into a parallelogram running from a
 * line offset by the capital height down to the baseline start. SmoothRoundingErrors then picks
 * between that derived integer geometry and a separately computed final one.
 */
using System;
using EvroLia.Geometry;

namespace EvroLia.DocumentObjects
{
    /// <exclude/>
    public class LineSystem
    {
        protected DoubleVector2D _baseLineStart;
        protected DoubleVector2D _baseLineDirection;
        protected double _capitalHeight;
        protected double _pointSize;

        ///<param name="baseLineStart"></param>
        ///<param name="baseLineDirection"></param>
        ///<param name="capHeight"></param>
        ///<param name="pointSize"></param>
        public LineSystem(DoubleVector2D baseLineStart, DoubleVector2D baseLineDirection, double capHeight, double pointSize)
        {
            _baseLineStart = baseLineStart;
            _baseLineDirection = baseLineDirection;
            _capitalHeight = capHeight;
            _pointSize = pointSize;
        }

        public DoubleVector2D BaseLineStart
        {
            get { return _baseLineStart; } /*R*/
        }
        public DoubleVector2D BaseLineDirection
        {
            get { return _baseLineDirection; } /*R*/
        }
        public double CapitalHeight
        {
            get { return _capitalHeight; } /*R*/
        }
        public double PointSize
        {
            get { return _pointSize; } /*R*/
        }

        ///<returns></returns>
        public DoubleParallelogram GetLineSystemBasedGeometry()
        {
            DoubleVector2D baseLineDirPerpendicular = DoubleVector2D.Perpendicular(_baseLineDirection);
            // Dividing by the perpendicular's norm makes the offset exactly capHeight long,
            // whatever the direction vector's length; e.g. direction (100, 0) with capHeight 20
            // gives an offset of length 20 at right angles to the baseline.
            DoubleVector2D capDirection = _capitalHeight / baseLineDirPerpendicular.Norm() * baseLineDirPerpendicular;
            DoubleVector2D xHeightStart = _baseLineStart - capDirection;
            // The top edge spans one full direction vector, so the parallelogram is as wide as the
            // direction's length.
            DoubleVector2D xHeightEnd = xHeightStart + _baseLineDirection;
            DoubleVector2D baseEnd = _baseLineStart;

            // The points are passed as top start, top end and baseline start, in that order.
            DoubleParallelogram Geo = new DoubleParallelogram(xHeightStart, xHeightEnd, baseEnd);
            return Geo;
        }

        public IntParallelogram SmoothRoundingErrors(IntParallelogram lineSystemBased, IntParallelogram final)
        {
            // All six corner coordinates must differ by at most 1 to keep final; e.g. a final P1.X
            // of 101 against 100 keeps final, while a difference of 2 in any coordinate returns
            // lineSystemBased.
            if (Math.Abs(lineSystemBased.P0.X - final.P0.X) <= 1
                && Math.Abs(lineSystemBased.P0.Y - final.P0.Y) <= 1
                && Math.Abs(lineSystemBased.P1.X - final.P1.X) <= 1
                && Math.Abs(lineSystemBased.P1.Y - final.P1.Y) <= 1
                && Math.Abs(lineSystemBased.P2.X - final.P2.X) <= 1
                && Math.Abs(lineSystemBased.P2.Y - final.P2.Y) <= 1)
            {
                return final;
            }
            else
            {
                return lineSystemBased;
            }
        }
    }
}
