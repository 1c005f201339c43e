using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace EvroLia.Geometry
{
    /// <summary>
    /// DocMark: This class provides a geometric parallelogram.
    /// </summary>
    public class DoubleParallelogram :
        IGeometry<double, DoubleVector2D>, IGeometry
    {

        #region FIELDS

        /// <summary>
        /// DocMark: The point from which one leg starts.
        /// </summary>
        private readonly DoubleVector2D _p0;

        /// <summary>
        /// DocMark: The corner at the end of the one leg with P0 being the start.
        /// </summary>
        private readonly DoubleVector2D _p1;

        /// <summary>
        /// DocMark: The corner at the end of the other leg with P0 being the start.
        /// </summary>
        private readonly DoubleVector2D _p2;

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// DocMark: The class constructor.
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public DoubleParallelogram(DoubleVector2D p0, DoubleVector2D p1,
            DoubleVector2D p2)
        {
            _p0 = p0;
            _p1 = p1;
            _p2 = p2;


            // E1 and E2 are the two legs from P0; every derived corner and measure below is built
            // from these differences.
            DoubleVector2D E_1 = p1 - p0;
            DoubleVector2D E_2 = p2 - p0;

            // E1 % E2 is the signed cross product, so the parallelogram is accepted only when E2
            // lies counterclockwise of E1 by a margin greater than the tolerance; degenerate
            // (collinear) legs and the opposite winding both throw here. Example: p0 (0,0), p1
            // (2,0), p2 (0,1) gives 2*1 - 0*0 = 2 and passes, while swapping p1 and p2 gives -2
            // and throws.
            if (Constants.IsLessEqualWithTolerance( E_1 % E_2, 0.0))
            {
                throw new Messaging.Hint(Messaging.HintType.MISSING_IMPLEMENTATION);
            }

            // Hint: Could also check that, for example,
            // p0.x() < p1.x(). That is one check of many, but I think it's
            // extreme overkill.
        }   // Finished.


        /// <summary>
        /// DocMark: The class constructor.
        /// </summary>
        /// <param name="p0_x"></param>
        /// <param name="p0_y"></param>
        /// <param name="p1_x"></param>
        /// <param name="p1_y"></param>
        /// <param name="p2_x"></param>
        /// <param name="p2_y"></param>
        public DoubleParallelogram(
            double p0_x, double p0_y,
            double p1_x, double p1_y,
            double p2_x, double p2_y)
            : this(new DoubleVector2D(p0_x, p0_y),
                   new DoubleVector2D(p1_x, p1_y),
                   new DoubleVector2D(p2_x, p2_y)) { }


        /// <summary>
        /// DocMark: The class constructor.
        /// </summary>
        /// <param name="other"></param>
        public DoubleParallelogram(DoubleParallelogram other)
            : this(other._p0, other._p1, other._p2) { }

        #endregion


        /// <summary>
        /// DocMark: Not yet implemented ...
        /// </summary>
        /// <param name="xmlValue"></param>
        public void FromString(string xmlValue)
        {
            throw new NotImplementedException("DoubleParallelogram.FromString");
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's leftmost edge.
        /// </summary>
        public double Left
        {
            get { return (GetSurroundingRectangle().Left); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's rightmost edge.
        /// </summary>
        public double Right
        {
            get { return (GetSurroundingRectangle().Right); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's upmost edge.
        /// </summary>
        public double Top
        {
            get { return (GetSurroundingRectangle().Top); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's lowest edge.
        /// </summary>
        public double Bottom
        {
            get { return (GetSurroundingRectangle().Bottom); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's top left
        /// corner.
        /// </summary>
        public DoubleVector2D TopLeft
        {
            get { return (GetSurroundingRectangle().TopLeft); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's top right
        /// corner.
        /// </summary>
        public DoubleVector2D TopRight
        {
            get { return (GetSurroundingRectangle().TopRight); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's bottom left
        /// corner.
        /// </summary>
        public DoubleVector2D BottomLeft
        {
            get { return (GetSurroundingRectangle().BottomLeft); }
        }


        /// <summary>
        /// DocMark: The surrounding rectangle's bottom right
        /// corner.
        /// </summary>
        public DoubleVector2D BottomRight
        {
            get { return (GetSurroundingRectangle().BottomRight); }
        }



        /// <summary>
        /// DocMark: The parallelogram's center.
        /// </summary>
        public DoubleVector2D Center
        {
            get
            {
                // P1 and P2 are diagonally opposite corners (P3 = P0 + E1 + E2), so their midpoint
                // is the center. Example: P1 (2,0), P2 (0,1) gives (1, 0.5).
                double x = (P1.X + P2.X) / 2.0;
                double y = (P1.Y + P2.Y) / 2.0;

                DoubleVector2D center = new DoubleVector2D(x, y);

                return (center);
            }
        }


        /// <summary>
        /// DocMark: The parallelogram's corner from which the legs start.
        /// </summary>
        public DoubleVector2D P0
        {
            get { return (_p0); }
        }


        /// <summary>
        /// DocMark: This is the parallelogram's origin.
        /// </summary>
        /// 
        /// <remarks>
        /// Hint: This is just an alias for P0.
        /// </remarks>
        public DoubleVector2D Origin
        {
            get { return (_p0); }
        }


        /// <summary>
        /// DocMark: The parallelogram's first corner with E1
        /// pointing towards it.
        /// </summary>
        public DoubleVector2D P1
        {
            get { return (_p1); }
        }


        /// <summary>
        /// DocMark: The parallelogram's second corner with E2
        /// pointing towards it.
        /// </summary>
        public DoubleVector2D P2
        {
            get { return (_p2); }
        }


        /// <summary>
        /// DocMark: The parallelogram's last corner.
        /// </summary>
        public DoubleVector2D P3
        {
            // The fourth corner is not stored; it is derived each time from P0 and both legs.
            get { return (_p0 + E1 + E2); }
        }


        /// <summary>
        /// DocMark: One of the parallelogram's legs starting
        /// at P0.
        /// </summary>
        public DoubleVector2D E1
        {
            get { return (_p1 - _p0); }
        }


        /// <summary>
        /// DocMark: The other of the parallelogram's legs
        /// starting at P0.
        /// </summary>
        public DoubleVector2D E2
        {
            get { return (_p2 - _p0); }
        }


        /// <summary>
        /// DocMark: The number of corners the parallelogram has.
        /// </summary>
        public int NumberOfCorners
        {
            get { return (4); }
        }


        /// <summary>
        /// DocMark: Calculates the area of the parallelogram.
        /// </summary>
        /// <returns>Returns the calculated value as a double.</returns>
        public double GetArea()
        {
            // Because the constructor rejects a non-positive cross product, this value is always
            // positive for any constructed instance.
            double area = E1 % E2;

            return (area);
        }


        /// <summary>
        /// DocMark: Calculates the width of the parallelogram.
        /// </summary>
        /// <returns>Returns the calculated value as a double.</returns>
        public double GetWidth()
        {
            // Width is measured along E1 and height along E2, not along the axes, so a sheared or
            // rotated shape reports leg lengths rather than bounding-box extents.
            return (E1.Norm());
        }


        /// <summary>
        /// DocMark: Calculates the height of the parallelogram.
        /// </summary>
        /// <returns>Returns the calculated value as a double.</returns>
        public double GetHeight()
        {
            return (E2.Norm());
        }


        /// <summary>
        /// DocMark: Checks if another parallelogram is parallel to
        /// this one and has an equal orientation of sides.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsParallelAndEquallyOrientedTo(DoubleParallelogram other)
        {
            bool isRelatedOrEqual = false;

            // Parallel legs alone would also accept opposite directions; the positive dot products
            // additionally require each leg to point the same way as its counterpart.
            if ((DoubleVector2D.AreParallel(E1, other.E1)) &&
                (Constants.IsGreaterWithTolerance(E1 * other.E1, 0.0)) &&
               (DoubleVector2D.AreParallel(E2, other.E2)) &&
               (Constants.IsGreaterWithTolerance(E2 * other.E2, 0.0)))
            {
                isRelatedOrEqual = true;
            }


            return (isRelatedOrEqual);
        }


        /// <summary>
        /// DocMark: Checks if the parallelogram is a
        /// rectangle.
        /// </summary>
        /// <returns></returns>
        public bool IsRectangle()
        {
            return (DoubleVector2D.ArePerpendicular(E1, E2));
        }


        /// <summary>
        /// DocMark: Checks if the parallelogram is paraxial.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public bool IsParaxial(out Orientation o)
        {
            bool isParaxial = false;

            o = Orientation.Unknown;

            // Two layouts count as paraxial: E1 horizontal with E2 vertical, or E1 vertical with
            // E2 horizontal. The second check can overwrite the first's result only when both legs
            // are near zero in both coordinates, which the constructor excludes.
            if (Constants.IsEqualWithTolerance(E1.Y, 0.0))
            {
                if (Constants.IsEqualWithTolerance(E2.X, 0.0))
                {
                    isParaxial = true;

                    // Only sign combinations consistent with a positive cross product are mapped
                    // to an orientation; any other combination throws.
                    if ((Constants.IsGreaterWithTolerance(E1.X, 0.0)) && (Constants.IsGreaterWithTolerance(E2.Y, 0.0)))
                    {
                        o = Orientation.Orientation_0;
                    }
                    else if ((Constants.IsLessWithTolerance(E1.X, 0.0)) && (Constants.IsLessWithTolerance(E2.Y, 0.0)))
                    {
                        o = Orientation.Orientation_180;
                    }
                    else
                    {
                        throw new Messaging.Hint(Messaging.HintType.MISSING_IMPLEMENTATION);
                    }
                }
            }


            if (Constants.IsEqualWithTolerance(E1.X, 0.0))
            {
                if (Constants.IsEqualWithTolerance(E2.Y, 0.0))
                {
                    isParaxial = true;

                    // Example for 90: E1 (0,1), E2 (-1,0) gives 0*0 - 1*(-1) = 1, a positive cross
                    // product as the constructor requires.
                    if ((Constants.IsGreaterWithTolerance(E1.Y, 0.0)) && (Constants.IsLessWithTolerance(E2.X, 0.0)))
                    {
                        o = Orientation.Orientation_90;
                    }
                    else if ((Constants.IsLessWithTolerance(E1.Y, 0.0)) && (Constants.IsGreaterWithTolerance(E2.X, 0.0)))
                    {
                        o = Orientation.Orientation_270;
                    }
                    else
                    {
                        throw new Messaging.Hint(Messaging.HintType.MISSING_IMPLEMENTATION);
                    }
                }
            }

            // Any shape that matched neither paraxial layout reports NonParaxial instead of
            // Unknown.
            if (isParaxial != true)
            {
                o = Orientation.NonParaxial;
            }

            return (isParaxial);
        }



        /// <summary>
        /// DocMark: Computes the surrounding rectangle of this
        /// parallelogram.
        /// </summary>
        /// <returns>Returns the calculated rectangle.</returns>
        public DoubleParaxialRectangle GetSurroundingRectangle()
        {
            double min_x;
            double max_x;

            double min_y;
            double max_y;
            // Starting from P0 and folding in P1, P2 and P3 covers all four corners, since the
            // extremes of a parallelogram lie at its corners.
            min_x = max_x = P0.X;
            min_y = max_y = P0.Y;

            // Within one coordinate a value cannot be both a new minimum and a new maximum, so
            // else-if is enough; values within tolerance of the current bound leave it unchanged.
            if (Constants.IsLessWithTolerance(_p1.X, min_x))
            {
                min_x = _p1.X;
            }
            else if (Constants.IsGreaterWithTolerance(_p1.X, max_x))
            {
                max_x = _p1.X;
            }

            if (Constants.IsLessWithTolerance(_p1.Y, min_y))
            {
                min_y = _p1.Y;
            }
            else if (Constants.IsGreaterWithTolerance(_p1.Y, max_y))
            {
                max_y = _p1.Y;
            }

            if (Constants.IsLessWithTolerance(_p2.X, min_x))
            {
                min_x = _p2.X;
            }
            else if (Constants.IsGreaterWithTolerance(_p2.X, max_x))
            {
                max_x = _p2.X;
            }

            if (Constants.IsLessWithTolerance(_p2.Y, min_y))
            {
                min_y = _p2.Y;
            }
            else if (Constants.IsGreaterWithTolerance(_p2.Y, max_y))
            {
                max_y = _p2.Y;
            }


            // P3 is a computed property, so each access here recomputes it from the legs.
            if (Constants.IsLessWithTolerance(P3.X, min_x))
            {
                min_x = P3.X;
            }
            else if (Constants.IsGreaterWithTolerance(P3.X, max_x))
            {
                max_x = P3.X;
            }

            if (Constants.IsLessWithTolerance(P3.Y, min_y))
            {
                min_y = P3.Y;
            }
            else if (Constants.IsGreaterWithTolerance(P3.Y, max_y))
            {
                max_y = P3.Y;
            }

            // The rectangle takes its arguments in the order left, right, top, bottom, not as two
            // corner points.
            DoubleParaxialRectangle rectangle = new DoubleParaxialRectangle(
                min_x, max_x, // left, right
                min_y, max_y); // top, bottom

            return (rectangle);
        }   // Finished


        /// <summary>
        /// DocMark: This computes and returns a rectified
        /// version of this (possibly sheared) parallelogram.
        /// </summary>
        /// <returns></returns>
        public DoubleParallelogram Rectify()
        {
            // A zero dot product means the legs are already perpendicular, so the same instance is
            // returned rather than a copy.
            var scalarProduct = DoubleVector2D.ScalarMultiply(E1, E2);

            if (Constants.IsEqualWithTolerance(scalarProduct, 0.0))
            {
                return this;
            }
            else
            {
                var E1_norm = E1.Norm();
                var E2_norm = E2.Norm();

                // taub is the cosine of the angle between the legs; after the sign flip below it
                // is non-negative, so it becomes the absolute cosine.
                var taub = scalarProduct / (E1_norm * E2_norm);
                bool taub_TooHigh = Constants.IsGreaterWithTolerance(taub, 0.0);

                if (taub_TooHigh == false)
                {
                    taub = -taub;
                }

                // For an obtuse angle only P0 moves, along E2 by |cos| * |E1|, so P1 and P2 stay
                // fixed. Example: E1 (2,0), E2 (-1,1) has cos about -0.707 and a shift of about
                // 1.414 along the unit E2.
                if (taub_TooHigh == false)
                {
                    // Hint: This one changes the point of 
                    // reference.
                    var shift_Length = taub * E1_norm;
                    var P0_corrected_x = P0.X - (shift_Length / E2_norm) * E2.X;
                    var P0_corrected_y = P0.Y - (shift_Length / E2_norm) * E2.Y;

                    DoubleVector2D P0_shifted = new DoubleVector2D(P0_corrected_x, P0_corrected_y);

                    DoubleParallelogram parallelogram_right = new DoubleParallelogram(
                            P0_shifted, P1, P2);

                    return (parallelogram_right);
                }
                else
                {
                    // For an acute angle P0 stays fixed while P1 is moved back and P2 forward
                    // along E2 by |cos| * |E1|, the projection of E1 onto E2.
                    var shift_Length = taub * E1_norm;

                    var P1_corrected_x = P1.X - (shift_Length / E2_norm) * E2.X;
                    var P1_corrected_y = P1.Y - (shift_Length / E2_norm) * E2.Y;
                    DoubleVector2D P1_shifted_1 = new DoubleVector2D(P1_corrected_x, P1_corrected_y);

                    var P2_corrected_x = P2.X + (shift_Length / E2_norm) * E2.X;
                    var P2_corrected_y = P2.Y + (shift_Length / E2_norm) * E2.Y;
                    DoubleVector2D P2_shifted_1 = new DoubleVector2D(P2_corrected_x, P2_corrected_y);


                    // The result goes through the constructor, so a rectified shape whose legs end
                    // up collinear or reversed throws there.
                    DoubleParallelogram parallelogram_right = new DoubleParallelogram(
                        P0, P1_shifted_1, P2_shifted_1);


                    return parallelogram_right;
                }
            }
        }   // Finished.


        /// <summary>
        /// DocMark: Checks if a point lies within the
        /// parallelogram or not. IMPORTANT: The method returns false if the
        /// point lies on the boundary of the parallelogram, and 
        /// whether it is on the boundary or not will be returned in the output
        /// variable 'boundary'. Thus if the parameter boundary is set but the
        /// method returns false, the point lies just on the boundary.
        /// </summary>
        /// <param name="P"></param>
        /// <param name="boundary"></param>
        /// <returns></returns>
        public bool Encloses(DoubleVector2D P, out bool boundary)
        {
            bool isInside = false;
            bool outside = true;
            boundary = false;

            double alpha, beta, alpha_p, beta_p;
            alpha = beta = alpha_p = beta_p = 0.0;


            // alpha and beta are the point's relative distances from the two lines parallel to E1,
            // through P0 and through P2. A product at or below zero means the point lies between
            // them or on one of them.
            alpha = P.GetRelativeDistanceFromLine(_p0, E1);
            beta = P.GetRelativeDistanceFromLine(_p2, E1);

            if (Constants.IsLessEqualWithTolerance(alpha * beta, 0.0))
            {
                // The same test is applied to the pair of lines parallel to E2, through P0 and
                // through P1; the point is treated as not outside only if both tests pass.
                alpha_p = P.GetRelativeDistanceFromLine(_p0, E2);
                beta_p = P.GetRelativeDistanceFromLine(_p1, E2);

                if (Constants.IsLessEqualWithTolerance(alpha_p * beta_p, 0.0))
                {
                    outside = false;
                }
            }

            // A zero distance to any of the four side lines marks the point as boundary, and then
            // false is returned. Callers must read 'boundary' to tell "on the edge" apart from
            // "outside".
            if (outside == false)
            {
                if (Constants.IsEqualWithTolerance(alpha, 0.0)
                       || Constants.IsEqualWithTolerance(beta, 0.0)
                       || Constants.IsEqualWithTolerance(alpha_p, 0.0)
                       || Constants.IsEqualWithTolerance(beta_p, 0.0))
                {
                    boundary = true;
                }
                else
                {
                    isInside = true;
                }
            }

            return (isInside);
        }

        #region GetRelativePosition

        public RelativePosition GetRelativePosition(
            DoubleParaxialRectangle other,
            out PositionInformation info)
        {
            // Both conversions go through the implicit rectangle-to-parallelogram operator, so the
            // rectangle's top-left corner becomes P0.
            var otherParallelogram = (DoubleParallelogram)other;
            return GetRelativePosition(otherParallelogram, out info);
        }   // Finished.


        public RelativePosition GetRelativePosition(
            IntParaxialRectangle other,
            out PositionInformation info)
        {
            var otherRectange = (DoubleParaxialRectangle)other;
            var otherParallelogram = (DoubleParallelogram)otherRectange;
            return GetRelativePosition(otherParallelogram, out info);
        }   // Finished.


        /// <summary>
        /// DocMark: Computes the relative position of this
        /// parallelogram wrt other parallelogram.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public RelativePosition GetRelativePosition(
            DoubleParallelogram other, out PositionInformation info)
        {
            RelativePosition relPos = RelativePosition.Unknown;

            // Hint: The relative directions also store the
            // number of the corners.
            info = new PositionInformation(this.NumberOfCorners,
                        other.NumberOfCorners);

            // Hint: The number of corners is also handled
            // implicitly in the UpdatePositionInfo-method.
            UpdatePositionInfo(other, info);

            // Hint: This is just another compound if/else-
            // statement based on which the relative rectangle is evaluated.
            EvaluatePositionInfo(other, info,
                ref relPos);

            return (relPos);
        }   // Finished.


        public RelativePosition GetRelativePosition(
            IntParallelogram other, out PositionInformation info)
        {
            var otherParallelogram = (DoubleParallelogram)other;
            return GetRelativePosition(otherParallelogram, out info);
        }   // Finished.

        #endregion


        /// <summary>
        /// DocMark: Calculates the coordinates of an input vector relative
        /// to the local reference system of the calling parallelogram.
        /// </summary>
        /// <param name="inputPoint"></param>
        /// <returns></returns>
        public DoubleVector2D GetCoordinatesInLocalReferenceSystem(DoubleVector2D inputPoint)
        {
            double E1_norm = this.E1.Norm();
            double E2_norm = this.E2.Norm();

            // The legs are normalised to unit length first, so local coordinates come out in the
            // same distance units as global ones, not as fractions of the leg lengths.
            DoubleVector2D newE1 = new DoubleVector2D(this.E1.X / E1_norm, this.E1.Y / E1_norm);
            DoubleVector2D newE2 = new DoubleVector2D(this.E2.X / E2_norm, this.E2.Y / E2_norm);

            DoubleMatrix2D A = DoubleMatrix2D.CoordinateTransform(newE1, newE2);
            DoubleVector2D transformedVector = A * (inputPoint - this.P0);

            return transformedVector;
        }


        /// <summary>
        /// DocMark: Calculates the coordinates of an input vector relative
        /// to the global reference system of the calling parallelogram.
        /// </summary>
        /// <param name="inputPoint"></param>
        /// <returns></returns>
        public DoubleVector2D GetCoordinatesInGlobalReferenceSystem(DoubleVector2D inputPoint)
        {
            double E1_norm = this.E1.Norm();
            double E2_norm = this.E2.Norm();

            DoubleVector2D newE1 = new DoubleVector2D(this.E1.X / E1_norm, this.E1.Y / E1_norm);
            DoubleVector2D newE2 = new DoubleVector2D(this.E2.X / E2_norm, this.E2.Y / E2_norm);

            // This uses the inverse of the same unit-leg transform that the local conversion uses,
            // then adds back P0, so the two methods undo each other.
            DoubleMatrix2D A = DoubleMatrix2D.Inverse(DoubleMatrix2D.CoordinateTransform(newE1, newE2));
            DoubleVector2D transformedVector = A * inputPoint + this.P0;

            return transformedVector;
        }


        /// <summary>
        /// DocMark: Calculates the surrounding rectangle of the other input
        /// parallelogram with respect to the local reference system of the 
        /// calling parallelogram.
        /// </summary>
        /// <param name="inputParallelogram"></param>
        /// <returns></returns>
        public DoubleParaxialRectangle GetSurroundingRectangleInLocalReferenceSystem(DoubleParallelogram inputParallelogram)
        {
            // All four corners are transformed. The transform is linear, so the fourth corner's
            // local image equals corner1 + corner2 - corner0 and is included in these
            // extremes.
            DoubleVector2D corner0 = this.GetCoordinatesInLocalReferenceSystem(inputParallelogram.P0);
            DoubleVector2D corner1 = this.GetCoordinatesInLocalReferenceSystem(inputParallelogram.P1);
            DoubleVector2D corner2 = this.GetCoordinatesInLocalReferenceSystem(inputParallelogram.P2);
            DoubleVector2D corner3 = this.GetCoordinatesInLocalReferenceSystem(inputParallelogram.P3);

            double minX = corner0.X;
            double maxX = corner0.X;
            double minY = corner0.Y;
            double maxY = corner0.Y;

            minX = corner1.X < minX ? corner1.X : minX;
            maxX = corner1.X > maxX ? corner1.X : maxX;
            minY = corner1.Y < minY ? corner1.Y : minY;
            maxY = corner1.Y > maxY ? corner1.Y : maxY;

            minX = corner2.X < minX ? corner2.X : minX;
            maxX = corner2.X > maxX ? corner2.X : maxX;
            minY = corner2.Y < minY ? corner2.Y : minY;
            maxY = corner2.Y > maxY ? corner2.Y : maxY;

            minX = corner3.X < minX ? corner3.X : minX;
            maxX = corner3.X > maxX ? corner3.X : maxX;
            minY = corner3.Y < minY ? corner3.Y : minY;
            maxY = corner3.Y > maxY ? corner3.Y : maxY;

            DoubleParaxialRectangle returnRectangle = new DoubleParaxialRectangle(minX, maxX, minY, maxY);


            return returnRectangle;
        }


        /// <summary>
        /// DocMark: Calculates the coordinates of an input rectangle with respect
        /// to the global reference system.
        /// </summary>
        /// <param name="inputRectangle"></param>
        /// <returns>Returns a parallelogram.</returns>
        public DoubleParallelogram GetCoordinatesInGlobalReferenceSystem(DoubleParaxialRectangle inputRectangle)
        {
            // The rectangle's left-top, right-top and left-bottom corners become P0, P1 and P2 of
            // the result, with P0 at the local origin side.
            DoubleVector2D corner0 = new DoubleVector2D(inputRectangle.Left, inputRectangle.Top);
            DoubleVector2D corner1 = new DoubleVector2D(inputRectangle.Right, inputRectangle.Top);
            DoubleVector2D corner2 = new DoubleVector2D(inputRectangle.Left, inputRectangle.Bottom);

            DoubleVector2D t_corner0 = this.GetCoordinatesInGlobalReferenceSystem(corner0);
            DoubleVector2D t_corner1 = this.GetCoordinatesInGlobalReferenceSystem(corner1);
            DoubleVector2D t_corner2 = this.GetCoordinatesInGlobalReferenceSystem(corner2);

            DoubleParallelogram returnParallelogram = new DoubleParallelogram(t_corner0, t_corner1, t_corner2);


            return returnParallelogram;
        }


        /// <summary>
        /// DocMark: Uses the input rectangle to generate a parallelogram on
        /// basis of its corners. It returns this parallelogram.
        /// </summary>
        /// <param name="rectangle"></param>
        /// <returns></returns>
        public static implicit operator DoubleParallelogram(DoubleParaxialRectangle rectangle)
        {
            // The corner choice makes E1 run toward Right and E2 toward Bottom. The constructor
            // requires a positive cross product, so the rectangle's Bottom must exceed its Top (y
            // grows downward), or the conversion throws.
            DoubleVector2D _p0 = new DoubleVector2D(rectangle.Left, rectangle.Top);
            DoubleVector2D _p1 = new DoubleVector2D(rectangle.Right, rectangle.Top);
            DoubleVector2D _p2 = new DoubleVector2D(rectangle.Left, rectangle.Bottom);

            DoubleParallelogram parallelogram = new DoubleParallelogram(_p0, _p1, _p2);

            return parallelogram;
        }


        /// <summary>
        /// DocMark: Splits the calling parallelogram into 'n' equally sized
        /// parallelograms that are horizontally adjacent.
        /// </summary>
        /// <param name="n"></param>
        /// <returns>Returns 'n' equally sized parallelograms in a list.</returns>
        public List<DoubleParallelogram> nSplitHorizontally(int n)
        {
            List<DoubleParallelogram> return_List = new List<DoubleParallelogram>();


            double e1_Norm = this.E1.l2_Norm();

            // E1 is scaled to a unit vector and then to 1/n of its length. Example: |E1| = 10 with
            // n = 4 gives steps of length 2.5 along E1.
            DoubleVector2D e1_Norm_Vector = ((1 / e1_Norm) * this.E1);
            double divisionNorm = e1_Norm / n;

            DoubleVector2D divisionVector = divisionNorm * e1_Norm_Vector;
            // The first n-1 pieces are built from multiples of the step, and the last one ends
            // exactly at P1, so accumulated rounding does not leave a gap at the far edge.
            for (int i = 0; i < n - 1; i++)
            {
                DoubleVector2D cornerPoint = this._p0 + i * divisionVector;

                DoubleParallelogram t_Parallelogram = new DoubleParallelogram(cornerPoint, cornerPoint + divisionVector,
                                                    cornerPoint + E2);

                return_List.Add(t_Parallelogram);
            }   // Finished.


            // With n = 1 the loop is skipped and this single piece covers the whole shape; n = 0
            // divides by zero above.
            DoubleVector2D t_Point = this._p0 + (n - 1) * divisionVector;
            DoubleParallelogram t_Parallelogram_f = new DoubleParallelogram(t_Point, this.P1, t_Point + E2);
            return_List.Add(t_Parallelogram_f);


            return (return_List);
        }


        /// <summary>
        /// DocMark: Checks if an input parallelogram overlaps
        /// the calling parallelogram horizontally by a certain extent (given by the ratio).
        /// </summary>
        /// <param name="other"></param>
        /// <param name="ratio"></param>
        /// <returns></returns>
        public bool OverlapsParallelRectangleInHorizontalDirection(DoubleParallelogram other, double ratio)
        {
            var thisWidth = GetWidth();
            var otherWidth = other.GetWidth();
            // The required overlap is a fraction of the narrower width. Example: widths 10 and 4
            // with a ratio of 0.5 give a threshold of 2.
            var minWidth = (thisWidth < otherWidth) ? thisWidth : otherWidth;
            var distanceThreshold = ratio * minWidth;

            // The test relies on the sign convention of GetAbsoluteDistanceFromLine with respect
            // to E2: other.P0 must lie at least the threshold on one side of this shape's far edge
            // (through P1), and other.P1 at least the threshold on the other side of its near edge
            // (through P0).
            var d1 = other.P0.GetAbsoluteDistanceFromLine(P1, E2);
            var d2 = other.P1.GetAbsoluteDistanceFromLine(P0, E2);

            if (d1 <= -distanceThreshold && d2 >= distanceThreshold)
            {
                return true;
            }

            return false;
        }   // Finished.


        /// <summary>
        /// DocMark: Returns the direction of the local
        /// coordinate system of a parallelogram in terms of the element of the
        /// Compass class.
        /// </summary>
        /// <remarks>
        /// Hint: This is mostly used to determine the
        /// direction of a text box in the line attribution phase.
        /// </remarks>
        /// <returns></returns>
        public Compass GetDirection()
        {
            Compass compass = Compass.East;

            // Only E1 decides the direction. Y is taken to grow downward, so a positive Y maps to
            // South.
            var deltaX = P1.X - P0.X;
            var deltaY = P1.Y - P0.Y;

            // On a diagonal where |dx| equals |dy|, the horizontal directions win.
            if (Constants.IsGreaterEqualWithTolerance(Math.Abs(deltaX), Math.Abs(deltaY)))
            {
                // Inside here, the covered X-range is greater than the covered
                // Y-range of the vector E1.
                if (Constants.IsGreaterWithTolerance(deltaX, 0.0))
                {
                    compass = Compass.East;
                }
                else
                {
                    compass = Compass.West;
                }
            }
            else
            {
                // Inside here, the covered Y-range is greater than the covered
                // X-range of the vector E1.
                if (Constants.IsGreaterWithTolerance(deltaY, 0.0))
                {
                    compass = Compass.South;
                }
                else
                {
                    compass = Compass.North;
                }
            }

            return (compass);
        }

        #region PRIVATE METHODS

        /// <summary>
        /// DocMark: This method updates the position
        /// information in a safe manner.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="info"></param>
        private void UpdatePositionInfo(
            DoubleParallelogram other,
            PositionInformation info)
        {
            // I am using constant values for acessing a corner here. This is
            // definitely a weak point in this 'algorithm' and may easily break
            // if the number of corners is adjusted at any time later on.

            // Important: The deciding function here is the function that
            // returns a parallelogram's enclose'ity. If in any case, the
            // encloses function returns false, but one of the output
            // variables is set, then the corner is just on the boundary and
            // the boolean has to be switched.

            // An inner loop was suggested here. At this time,
            // I am not aware of a clean and safe way to do it this way (we are
            // using 'foreach' loops on a list).

            if (other.Encloses(this.P0, out info.ThisCornerOnBoundaryOfOther[0]))
            {
                info.OtherEnclosesThisCorner[0] = true;
            }
            if (other.Encloses(this.P1, out info.ThisCornerOnBoundaryOfOther[1]))
            {
                info.OtherEnclosesThisCorner[1] = true;
            }
            if (other.Encloses(this.P2, out info.ThisCornerOnBoundaryOfOther[2]))
            {
                info.OtherEnclosesThisCorner[2] = true;
            }
            if (other.Encloses(this.P3, out info.ThisCornerOnBoundaryOfOther[3]))
            {
                info.OtherEnclosesThisCorner[3] = true;
            }
            if (this.Encloses(other.P0, out info.OtherCornerOnBoundaryOfThis[0]))
            {
                info.ThisEnclosesOtherCorner[0] = true;
            }
            if (this.Encloses(other.P1, out info.OtherCornerOnBoundaryOfThis[1]))
            {
                info.ThisEnclosesOtherCorner[1] = true;
            }
            if (this.Encloses(other.P2, out info.OtherCornerOnBoundaryOfThis[2]))
            {
                info.ThisEnclosesOtherCorner[2] = true;
            }
            if (this.Encloses(other.P3, out info.OtherCornerOnBoundaryOfThis[3]))
            {
                info.ThisEnclosesOtherCorner[3] = true;
            }
        }   // Finished.


        /// <summary>
        /// DocMark: Evaluates the position information and derives the
        /// relative position from it.
        /// </summary>
        /// <param name="other"></param>
        /// <param name="info"></param>
        /// <param name="relPos"></param>
        private void EvaluatePositionInfo(
            DoubleParallelogram other,
            PositionInformation info,
            ref RelativePosition relPos)
        {
            // I am using constant values for accessing a corner here. This is
            // definitely a weak point in this 'algorithm' and may easily break
            // if the number of corners is adjusted at any time later on. Thus
            // far, the function that returns a rectangle's encloses value
            // returns true or false (or perhaps just writes out that it was
            // tagged as true, but in close distance to the boundary).

            if ((info.OtherEnclosesThisCorner[0] == true)
                && (info.OtherEnclosesThisCorner[1] == true)
                && (info.OtherEnclosesThisCorner[2] == true)
                && (info.OtherEnclosesThisCorner[3] == true))
            {
                relPos = RelativePosition.ThisInOther;
            }
            else if ((info.ThisEnclosesOtherCorner[0] == true)
                    && (info.ThisEnclosesOtherCorner[1] == true)
                    && (info.ThisEnclosesOtherCorner[2] == true)
                    && (info.ThisEnclosesOtherCorner[3] == true))
            {
                relPos = RelativePosition.OtherInThis;
            }
            else if ((info.ThisCornerOnBoundaryOfOther[0] == true)
                    && (info.ThisCornerOnBoundaryOfOther[1] == true)
                    && (info.ThisCornerOnBoundaryOfOther[2] == true)
                    && (info.ThisCornerOnBoundaryOfOther[3] == true))
            {
                if ((info.OtherCornerOnBoundaryOfThis[0] == true)
                    && (info.OtherCornerOnBoundaryOfThis[1] == true)
                    && (info.OtherCornerOnBoundaryOfThis[2] == true)
                    && (info.OtherCornerOnBoundaryOfThis[3] == true))
                {
                    relPos = RelativePosition.Identical;
                }
                else
                {
                    relPos = RelativePosition.ThisInOther;
                }
            }
            else if ((info.OtherCornerOnBoundaryOfThis[0] == true)
                    && (info.OtherCornerOnBoundaryOfThis[1] == true)
                    && (info.OtherCornerOnBoundaryOfThis[2] == true)
                    && (info.OtherCornerOnBoundaryOfThis[3] == true))
            {
                relPos = RelativePosition.OtherInThis;
            }
            else if ((info.OtherEnclosesThisCorner[0] == true)
                    || (info.OtherEnclosesThisCorner[1] == true)
                    || (info.OtherEnclosesThisCorner[2] == true)
                    || (info.OtherEnclosesThisCorner[3] == true)
                    || (info.ThisEnclosesOtherCorner[0] == true)
                    || (info.ThisEnclosesOtherCorner[1] == true)
                    || (info.ThisEnclosesOtherCorner[2] == true)
                    || (info.ThisEnclosesOtherCorner[3] == true))
            {
                relPos = RelativePosition.PartialOverlap;
            }
            else if ((info.OtherCornerOnBoundaryOfThis[0] == true)
                    || (info.OtherCornerOnBoundaryOfThis[1] == true)
                    || (info.OtherCornerOnBoundaryOfThis[2] == true)
                    || (info.OtherCornerOnBoundaryOfThis[3] == true)
                    || (info.ThisCornerOnBoundaryOfOther[0] == true)
                    || (info.ThisCornerOnBoundaryOfOther[1] == true)
                    || (info.ThisCornerOnBoundaryOfOther[2] == true)
                    || (info.ThisCornerOnBoundaryOfOther[3] == true))
            {
                relPos = RelativePosition.Touching;
            }
            else
            {
                relPos = RelativePosition.Disjoint;
            }

            // The distance is measured from this shape's center to the other shape's center, and
            // it is set whatever the outcome.
            info.Distance = other.Center - this.Center;
        }   // Finished.
        #endregion
    }
}
