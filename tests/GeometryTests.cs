/*
 * Checks geometry by hand-computable examples: vector products and rounding, matrices and affine
 * maps, a quadratic solver, regression and line distances, parallelogram and rectangle enclosure,
 * relative position and intersection, window queries on a collection and a point quadtree, and a
 * generic vector type. Exceptions of type Hint mark degenerate input.
 */
using System.Collections.Generic;
using EvroLia.Geometry;
using EvroLia.Messaging;
using Xunit;

namespace Tests
{
    public class GeometryTests
    {
        [Fact]
        public void VectorMatrixAndAffineMaths()
        {
            IntVector2D a = new IntVector2D(3, 4), b = new IntVector2D(1, -2);
            Assert.Equal(new IntVector2D(4, 2), a + b);
            // The dot product is 3·1 + 4·(−2) = −5.
            Assert.Equal(-5, a * b);
            // The cross product is 3·(−2) − 4·1 = −10.
            Assert.Equal(-10, a % b);
            Assert.Equal(5.0, a.Norm());
            // Adding an int vector to a double vector yields a double vector, (3.5, 4.5).
            DoubleVector2D mixed = a + new DoubleVector2D(0.5, 0.5);
            Assert.Equal(3.5, mixed.X);
            // The cast rounds halves away from zero: 3.5 becomes 4 and −2.5 becomes −3.
            Assert.Equal(new IntVector2D(4, -3), (IntVector2D)new DoubleVector2D(3.5, -2.5));

            DoubleMatrix2D rotation = new DoubleMatrix2D(MatrixType.Rotation, System.Math.PI / 2);
            // A quarter turn takes (1, 0) to (0, 1); the tiny cosine residue of π/2 disappears
            // when the result is rounded to ints.
            Assert.Equal(new IntVector2D(0, 1), rotation * new IntVector2D(1, 0));
            Assert.True((rotation * DoubleMatrix2D.Inverse(rotation)).IsIdentity());
            // The determinant 1·4 − 2·2 is 0, so the matrix has no inverse and a Hint is thrown.
            Assert.Throws<Hint>(() => DoubleMatrix2D.Inverse(new DoubleMatrix2D(1, 2, 2, 4)));

            var shift = new DoubleAffineTransformation2D(rotation, new DoubleVector2D(10, 0), false);
            // Rotating (1, 0) gives (0, 1), and the shift by (10, 0) then gives (10, 1).
            Assert.Equal(new IntVector2D(10, 1), shift * new IntVector2D(1, 0));
            Assert.True((shift * shift.GetInverse()).IsIdentity());

            double r1, i1, r2, i2;
            new QuadraticEquation(1, 2, 5).Solve(out r1, out i1, out r2, out i2);
            // For x² + 2x + 5 the discriminant is 4 − 20 = −16, so the roots are −1 ± 2i, with the
            // positive imaginary part first.
            Assert.Equal(new[] { -1.0, 2.0, -1.0, -2.0 }, new[] { r1, i1, r2, i2 });
        }

        [Fact]
        public void IntVectorRegressionAndDistances()
        {
            // The points lie on y = 1 + 2x.
            var points = new List<IntVector2D> { new IntVector2D(0, 1), new IntVector2D(1, 3), new IntVector2D(2, 5) };
            double start, slope;
            IntVector2D.LinearRegression(0, points, out start, out slope, true);
            Assert.Equal(1.0, start, 9);
            Assert.Equal(2.0, slope, 9);
            // A majority of flat steps gives a flat line through the mean.
            IntVector2D.LinearRegression(2, points, out start, out slope, true);
            // The flat line passes through the mean height (1 + 3 + 5) / 3 = 3.
            Assert.Equal(3.0, start, 9);
            Assert.Equal(0.0, slope);
            // The point lies 2 from the x-axis line, and for this side the sign is negative.
            Assert.Equal(-2.0, new IntVector2D(0, 2).GetAbsoluteDistanceFromLine(new IntVector2D(0, 0), new IntVector2D(1, 0)));
            Assert.True(IntVector2D.AreParallel(new IntVector2D(2, 4), new IntVector2D(-1, -2)));
            // The dot product 2·(−4) + 4·2 = 0 makes the vectors perpendicular.
            Assert.True(IntVector2D.ArePerpendicular(new IntVector2D(2, 4), new IntVector2D(-4, 2)));
        }

        [Fact]
        public void ParallelogramAndRectangleGeometry()
        {
            IntParallelogram p = new IntParallelogram(0, 0, 10, 0, 0, 5);
            // The edges are (10, 0) and (0, 5), so the area is 10·5 = 50.
            Assert.Equal(50, p.GetArea());
            Assert.True(p.IsRectangle());
            Assert.Equal("0 0 10 0 0 5", p.ToString());
            // ToString gives the six coordinates in constructor order, and parsing that string
            // back reproduces it.
            Assert.Equal(p.ToString(), new IntParallelogram(p.ToString()).ToString());
            // With the last two corners swapped, the edge vectors have cross product −50 instead
            // of 50, and construction throws.
            Assert.Throws<Hint>(() => new IntParallelogram(0, 0, 0, 5, 10, 0));
            // Split pieces meet without gaps; an East and a North box are held by their bounding box.
            Assert.Equal("0 3 3 7 7 10", string.Join(" ", p.nSplitHorizontally(3).ConvertAll(piece => piece.Left + " " + piece.Right)));
            // The boxes span x from 0 to 25 and y from 0 to 10 together.
            Assert.Equal("0 0 25 0 0 10", IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(new List<IntParallelogram> { p, new IntParallelogram(20, 10, 20, 0, 25, 10) }).ToString());

            bool boundary;
            Assert.True(p.Encloses(new IntVector2D(5, 2), out boundary));
            // A point on the right edge is not enclosed, but the boundary flag reports it.
            Assert.False(p.Encloses(new IntVector2D(10, 2), out boundary));
            Assert.True(boundary);

            PositionInformation info;
            // The arguments are left, right, top and bottom, so the rectangle covers x 2..4 and y
            // 1..3, inside p.
            var inner = new IntParaxialRectangle(2, 4, 1, 3);
            Assert.Equal(RelativePosition.OtherInThis, p.GetRelativePosition(inner, out info));
            Assert.Equal(RelativePosition.ThisInOther, inner.GetRelativePosition(p, out info));
            Assert.Equal(RelativePosition.Disjoint, inner.GetRelativePosition(new IntParaxialRectangle(20, 30, 20, 30), out info));
            Assert.Equal(RelativePosition.PartialOverlap, new DoubleParaxialRectangle(0, 4, 0, 4).GetRelativePosition(new DoubleParaxialRectangle(2, 6, 2, 6), out info));
            // The other rectangle holds only this one's upper right corner inside.
            Assert.Equal(RelativePosition.PartialOverlap, new IntParaxialRectangle(0, 4, 0, 4).GetRelativePosition(new IntParaxialRectangle(2, 6, -2, 4), out info));
            // A diamond's fourth corner is its lowest point.
            Assert.Equal(6.0, new IntParallelogram(0, 0, 10, 0, 0, 10).GetSurroundingRectangleInLocalReferenceSystem(new IntParallelogram(5, 0, 8, 3, 2, 3)).Bottom, 9);

            DoubleParallelogram d = new DoubleParallelogram(new DoubleVector2D(0, 0), new DoubleVector2D(4, 0), new DoubleVector2D(0, 2));
            Assert.Equal(8.0, d.GetArea(), 9);
            DoubleParaxialRectangle around = d.GetSurroundingRectangle();
            Assert.Equal(new[] { 0.0, 4.0, 0.0, 2.0 }, new[] { around.Left, around.Right, around.Top, around.Bottom });
            IntParaxialRectangle rounded = (IntParaxialRectangle)new DoubleParaxialRectangle(0.4, 9.6, 0.5, 3.2);
            // 0.4 → 0, 9.6 → 10, 0.5 → 1 and 3.2 → 3, again rounding halves away from zero.
            Assert.Equal("0 10 1 3", rounded.ToString());

            var rect = new IntRectangle(new IntVector2D(0, 0), new IntVector2D(4, 0), new IntVector2D(0, 3));
            // P3 = (4, 0) + (0, 3) − (0, 0).
            Assert.Equal(new IntVector2D(4, 3), rect.P3);
            // The first two points coincide, so one side has zero length and construction throws.
            Assert.Throws<Hint>(() => new IntRectangle(new IntVector2D(1, 1), new IntVector2D(1, 1), new IntVector2D(0, 3)));
        }

        [Fact]
        public void DoubleParaxialRectangleIntersectionsAndEnclosure()
        {
            short dimension;
            var r = new DoubleParaxialRectangle(0, 4, 0, 4);
            Assert.True(r.Intersects(new DoubleParaxialRectangle(2, 6, 2, 6), out dimension));
            // An area overlap of x 2..4 by y 2..4 reports dimension 2.
            Assert.Equal(2, dimension);
            Assert.True(r.Intersects(new DoubleParaxialRectangle(4, 6, 1, 3), out dimension));
            // Only the edge x = 4 for y 1..3 is shared, so the dimension is 1.
            Assert.Equal(1, dimension);
            Assert.True(r.Intersects(new DoubleParaxialRectangle(4, 6, 4, 6), out dimension));
            // The rectangles touch only at the corner (4, 4), so the dimension is 0.
            Assert.Equal(0, dimension);
            Assert.False(r.Intersects(new DoubleParaxialRectangle(5, 6, 0, 4), out dimension));
            // A gap between x = 4 and x = 5 means no intersection, which reports −1.
            Assert.Equal(-1, dimension);

            bool boundary;
            Assert.True(r.Encloses(new DoubleVector2D(1, 1), out boundary));
            Assert.False(r.Encloses(new DoubleVector2D(4, 1), out boundary));
            Assert.True(boundary);
            Assert.False(r.Encloses(new DoubleVector2D(5, 1), out boundary));
            Assert.False(boundary);
        }

        [Fact]
        public void WindowQueries()
        {
            var query = new SimpleQuery<int, IntVector2D>();
            var inside = new IntParallelogram(1, 1, 3, 1, 1, 3);
            query.AddCollectionEntry(inside);
            query.AddCollectionEntry(new IntParallelogram(20, 20, 30, 20, 20, 30));
            // Only the parallelogram inside 0..10 is found; the one at 20..30 lies outside the
            // window.
            var found = query.FindAllObjectsInsideWindow(new IntParaxialRectangle(0, 10, 0, 10));
            Assert.Equal(new IGeometry<int, IntVector2D>[] { inside }, found);

            var points = new List<DoubleVector2D>();
            for (int i = 0; i < 10; i++)
            {
                points.Add(new DoubleVector2D(i, i));
            }
            var tree = new DoublePointQuadtree(2, new DoubleVector2D(5, 5), 5, 5, points);
            var hits = new List<DoubleVector2D>();
            tree.FindAllPointsInsideWindow(new DoubleParaxialRectangle(2, 5, 2, 5), false, ref hits);
            // With false, points on the window edge (2 and 5) are left out, so only 3 and 4
            // remain.
            Assert.Equal(new[] { 3.0, 4.0 }, hits.ConvertAll(v => v.X).ToArray());
            hits.Clear();
            tree.FindAllPointsInsideWindow(new DoubleParaxialRectangle(2, 5, 2, 5), true, ref hits);
            // With true, the edge points count too: 2, 3, 4 and 5.
            Assert.Equal(4, hits.Count);
            // The caller's list stays whole and serves a second tree.
            hits.Clear();
            new DoublePointQuadtree(2, new DoubleVector2D(5, 5), 5, 5, points).FindAllPointsInsideWindow(new DoubleParaxialRectangle(0, 10, 0, 10), true, ref hits);
            // The caller's list still holds 10 points after a tree is built from it, and the full
            // window finds all 10.
            Assert.Equal(new[] { 10, 10 }, new[] { points.Count, hits.Count });

            // More equal points than a cell holds, and an empty tree.
            hits.Clear();
            new DoublePointQuadtree(2, new DoubleVector2D(5, 5), 5, 5, new List<DoubleVector2D> { new DoubleVector2D(1, 1), new DoubleVector2D(1, 1), new DoubleVector2D(1, 1) })
                .FindAllPointsInsideWindow(new DoubleParaxialRectangle(0, 2, 0, 2), false, ref hits);
            // All three identical points are returned, none lost.
            Assert.Equal(3, hits.Count);
            hits.Clear();
            new DoublePointQuadtree().FindAllPointsInsideWindow(new DoubleParaxialRectangle(-1, 1, -1, 1), true, ref hits);
            Assert.Empty(hits);
        }

        [Fact]
        public void GenericVector()
        {
            var v = new CalculableBasedVector<int>(2, 3);
            var w = new CalculableBasedVector<int>(4, -1);
            var sum = v + w;
            Assert.Equal(6, sum.X);
            Assert.Equal(2, sum.Y);
            Assert.Equal(-2, (v - w).X);
            // The dot product is 2·4 + 3·(−1) = 5, and the cross product is 2·(−1) − 3·4 = −14.
            Assert.Equal(5, v * w);
            Assert.Equal(-14, v % w);
            Assert.Equal(0.5, (new CalculableBasedVector<double>(1.5, 0) - new CalculableBasedVector<double>(1, 0)).X);
        }
    }
}
