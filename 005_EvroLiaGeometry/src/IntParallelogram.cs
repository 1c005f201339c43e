using System;
using System.Collections.Generic;

using EvroLia.Messaging;
using EvroLia.Serialization;
namespace EvroLia.Geometry
{
	/// <summary>
	/// A class to represent parallelograms with integer coordinates
	/// and axes rectangle to those.
	/// Special cases are paraxial parallelograms (which means that the
	/// axes of the parallelogram are parallel to the axes) and 
	/// paraxial rectangles.
	/// The four corners of the parallelogram are called P0, P1, P2 and P3 
	/// with P3 = P0 + E1 + E2. The edges are E1 = P1 - P0 and E2 = P2 - P0.
	/// </summary>
	[XmlStringizable]
	public class IntParallelogram : IGeometry<int, IntVector2D>
	{
        private IntVector2D _p0;
        private IntVector2D _p1;
        private IntVector2D _p2;

        /// <summary>
        /// Constructor that parses the parallelogram from a string of six integers.
        /// </summary>
        /// <param name="xmlString">Ready to read xmlString</param>
        public IntParallelogram(string xmlString)
        {
            StringParser Parser = new StringParser();

            Parser.Open(xmlString);

            // The corners are read in the order P0, P1, P2, each as an x/y pair, which matches the
            // output of ToString. No cross-product check runs on this path.
            Parse(Parser, out _p0);
            Parse(Parser, out _p1);
            Parse(Parser, out _p2);
        }
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="p0">Point 0.</param>
        /// <param name="p1">Point 1.</param>
        /// <param name="p2">Point 2.</param>
        public IntParallelogram(IntVector2D p0, IntVector2D p1, IntVector2D p2)
        {
            _p0 = p0;
            _p1 = p1;
            _p2 = p2;

            IntVector2D tempE1 = p1 - p0;
            IntVector2D tempE2 = p2 - p0;
            // The % operator is the cross product E1.X*E2.Y - E1.Y*E2.X. For P0 (0,0), P1 (10,0)
            // and P2 (0,5) it gives 10*5 - 0*0 = 50. A zero result means degenerate edges, and a
            // negative one means the opposite winding; both are rejected below.
            int product = tempE1 % tempE2;
            
            if (product <= 0 )
            {
                throw new Hint(HintType.BAD_VECTOR_DIRECTION);
            }

        }
        
        /// <summary>
        /// Easy constructor.
        /// </summary>
        /// <param name="p0_x">x-value of origin point.</param>
        /// <param name="p0_y">y-value of origin point.</param>
        /// <param name="p1_x">x-value of corner point.</param>
        /// <param name="p1_y">y-value of corner point.</param>
        /// <param name="p2_x">x-value of second corner point.</param>
        /// <param name="p2_y">y-value of second corner point.</param>
        public IntParallelogram(int p0_x, int p0_y, int p1_x, int p1_y, int p2_x, int p2_y)
            : this(
                new IntVector2D(p0_x, p0_y), 
                new IntVector2D(p1_x, p1_y), 
                new IntVector2D(p2_x, p2_y)
            )
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">IntParallelogram that shall be copied.</param>
        public IntParallelogram(IntParallelogram other)
            : this(other._p0, other._p1, other._p2)
        {
        }
     
        /// <summary>
        /// Construct an instance of the Parallelogram class for a rotated text box.
        /// </summary>
        /// <param name="x">The x-coordinate of the top-left-corner of the paraxial box before rotation.</param>
        /// <param name="y">The y-coordinate of the top-left-corner of the paraxial box before rotation.</param>
        /// <param name="width">Width of the box before rotation.</param>
        /// <param name="fontSize">Height of the box before rotation.</param>
        /// <param name="direction">The direction in which the text is written. [0..360)</param>
        public IntParallelogram(int x, int y, int width, int fontSize, double direction)
		{
            //the corners of the paraxial box before rotation, relative to the origin
            IntVector2D start_relative_to_origin = new IntVector2D(0, -fontSize);
            // The y axis points down, so the pre-rotation box lies above the baseline y. P0 is the
            // top-left corner (0,-fontSize), P1 the top-right corner and P2 the bottom-left corner
            // at the origin. This gives E1 = (width,0) and E2 = (0,fontSize).
            IntVector2D end_x_relative_to_origin = new IntVector2D(width, -fontSize);
            IntVector2D h_relative_to_origin = new IntVector2D(0, 0);  
            
            //a matrix for the appropriate rotation
            DoubleMatrix2D rotMatrix = new DoubleMatrix2D(MatrixType.Rotation, 0.017453292519943295 * direction);

            //the rotated vectors without a width adaption
            IntVector2D S = rotMatrix * start_relative_to_origin;
            // Each rotated corner is rounded to integers on its own. For a narrow box, S and EX
            // can therefore land on the same pixel.
            IntVector2D EX = rotMatrix * end_x_relative_to_origin;
            IntVector2D H = rotMatrix * h_relative_to_origin;

            //these are the rotated vectors, now _with_ width adaption
            if (width > 0 && S == EX)
            {
                // This branch runs only when rounding collapsed S and EX for a positive width. It
                // adds the rounded double-precision difference of the rotated edges to EX, so that
                // E1 can become non-zero again.
                DoubleVector2D rot_S = rotMatrix * (DoubleVector2D)start_relative_to_origin;
                DoubleVector2D rot_EX = rotMatrix * (DoubleVector2D)end_x_relative_to_origin;

                EX = EX + (IntVector2D)(rot_EX - rot_S);
            }
          
            //last but not least: the transition from origin-vector to real box
            IntVector2D left_upper_corner = new IntVector2D(x, y);
            // The rotated offsets are added to (x,y), so the box rotates about the bottom-left
            // corner P2, which stays exactly at (x,y).
            _p0 = left_upper_corner + S;
            _p1 = left_upper_corner + EX;
            _p2 = left_upper_corner + H;
           
            //constructed Parallelogram beyond this point!

            IntVector2D tempE1 = end_x_relative_to_origin - start_relative_to_origin;
            IntVector2D tempE2 = h_relative_to_origin - start_relative_to_origin;

            // Rotation leaves the cross product unchanged, so the check uses the unrotated edges.
            // It reduces to width*fontSize > 0; for example, width 100 and fontSize 12 give 1200.
            // Zero or negative sizes throw even though the fields are already set.
            int product = tempE1 % tempE2;

            if (product <= 0)
            {
                throw new Hint(HintType.BAD_VECTOR_DIRECTION);
            }

		}

        /// <summary>
        /// Converts the parallelogram to a human readable string.
        /// </summary>
        /// <returns>The coordinates of P0, P1 and P2, separated by blanks.</returns>
        public override string ToString()
        {
            // The six values come out in the same order that the string constructor and FromString
            // read them back.
            string xmlString = "{0} {1} {2} {3} {4} {5}";

            xmlString = String.Format(xmlString, _p0.X, _p0.Y, _p1.X, _p1.Y,
                                      _p2.X, _p2.Y);

            return xmlString;
        }
        
        /// <summary>
        /// Reads a String containing IntParallelogram of EvroLia.Geometry.
        /// The string gets parsed into the IParallelogram.
        /// </summary>
        /// <param name="xmlString">Ready to read xmlString</param>
        public void FromString(string xmlString)
        {
            // The new corners replace the current ones without the orientation check that the
            // point constructors apply.
            StringParser Parser = new StringParser();

            Parser.Open(xmlString);
            
            Parse(Parser, out _p0);
            Parse(Parser, out _p1);
            Parse(Parser, out _p2);

        }

        /// <summary>
        /// Whitespace is skipped before each number, so any amount of blank space between the six
        /// integers is accepted.
        /// </summary>
        private void Parse(StringParser parser, out IntVector2D point)
        {
            parser.SkipWhiteSpace();
            int xValue = parser.ReadInt();

            parser.SkipWhiteSpace();
            int yValue = parser.ReadInt();

            point = new IntVector2D(xValue, yValue);
        }

    
		/// <summary>
		/// Gets the left side of a surrounding box around the parallelogram.
		/// </summary>
        public int Left
		{
            get
            {
                // Every side property builds a fresh surrounding rectangle from all four corners.
                // Reading several sides therefore repeats that work each time.
                return GetSurroundingRectangle().Left;
            }
		}

		/// <summary>
		/// Gets the right side of a surrounding box around the parallelogram.
		/// </summary>
        public int Right
		{
            get
            {
                return GetSurroundingRectangle().Right;
            }
		}

		/// <summary>
		/// Gets the top side of a surrounding box around the parallelogram.
		/// </summary>
        public int Top
		{
			get
			{
                return GetSurroundingRectangle().Top;
			}
		}

		/// <summary>
		/// Gets the bottom side of a surrounding box around the parallelogram.
		/// </summary>
        public int Bottom
		{
			get
			{
                return GetSurroundingRectangle().Bottom;
			}
		}

        /// <summary>
        /// Gets the top-left corner of a surrounding box around the parallelogram.
        /// </summary>
        public IntVector2D TopLeft
        {
            get
            {
                return GetSurroundingRectangle().TopLeft;
            }
        }

        /// <summary>
        /// Gets the top-right corner of a surrounding box around the parallelogram.
        /// </summary>
        public IntVector2D TopRight
        {
            get
            {
                return GetSurroundingRectangle().TopRight;
            }
        }

        /// <summary>
        /// Gets the bottom-left corner of a surrounding box around the parallelogram.
        /// </summary>
        public IntVector2D BottomLeft
        {
            get
            {
                return GetSurroundingRectangle().BottomLeft;
            }
        }

        /// <summary>
        /// Gets the bottom-right corner of a surrounding box around the parallelogram.
        /// </summary>
        public IntVector2D BottomRight
        {
            get
            {
                return GetSurroundingRectangle().BottomRight;
            }
        }

        /// <summary>
        /// Gets the center of the parallelogram.
        /// </summary>
        public DoubleVector2D Center
        {
            get
            {
                double px, py;
                DoubleVector2D midP;

                //center of parallelogram: midpoint of P2 & P1
                px = (P1.X + P2.X)/2.0d;
                py = (P1.Y + P2.Y)/2.0d;
                midP = new DoubleVector2D(px, py);

                return midP;
            }
        }

        /// <summary>
        /// Getter for the first point of the parallelogram.
        /// </summary>
        public IntVector2D P0
        {
            get
            {
                return this._p0;
            }
        }

        /// <summary>
        /// Gets the origin of the parallelogram.
        /// </summary>
        public IntVector2D Origin
        {
            get
            {
                return this._p0;
            }
        }

        /// <summary>
        /// Getter for the second point of the parallelogram.
        /// </summary>
        public IntVector2D P1
        {
            get
            {
                return this._p1;
            }
        }

        /// <summary>
        /// Getter for the third point of the parallelogram.
        /// </summary>
        public IntVector2D P2
        {
            get
            {
                return this._p2;
            }
        }

        /// <summary>
        /// Getter for the forth point of the parallelogram.
        /// </summary>
        public IntVector2D P3
        {
            get
            {
                // P3 is computed on every access, so it always follows the current P0, P1 and P2.
                return _p0 + E1 + E2;
            }
        }
        
        /// <summary>
        /// Getter for the edge-vector E1 of the parallelogram. 
        /// It is from p0 to p1.
        /// </summary>
        public IntVector2D E1
        {
            get
            {
                return _p1 - _p0;
            }
        }
        
        /// <summary>
        /// Getter for the edge-vector E2 of the parallelogram. 
        /// It is from p0 to p2.
        /// </summary>
        public IntVector2D E2
        {
            get
            {
                return _p2 - _p0;
            }
        }

        /// <summary>
        /// Getter for the amount of relevant corners.
        /// </summary>
        public int NumberOfCorners
        {
            get
            {
                // The corner count is always 4, although only three corners are stored.
                return 4;
            }
        }

        /// <summary>
        /// Gets the area of the parallelogram.
        /// </summary>
        /// <returns>Area of parallelogram.</returns>
        public int GetArea()
        {
            // This is the cross product, which the point constructors keep positive. Edges (10,0)
            // and (0,5) give 50. The result is an int, so very large coordinates can overflow.
            int area = E1 % E2;
           
            return area;
        }

        /// <summary>
        /// Gets the width of the parallelogram.
        /// </summary>
        /// <returns>Width of the parallelogram.</returns>
        public double GetWidth()
        {
            // This is the length of edge E1, not the horizontal extent. For a rotated box it
            // differs from Right - Left.
            return E1.Norm();
        }

        /// <summary>
        /// Gets the height of the parallelogram.
        /// </summary>
        /// <returns>Height of the parallelogram.</returns>
        public double GetHeight()
        {
            // This is the length of edge E2, not Bottom - Top.
            return E2.Norm();
        }

        /// <summary>
        /// Checks whether two parallelograms are parallel and their sides are pointing in the same direction.
        /// </summary>
        /// <param name="other">parallelogram to be compared to</param>
        /// <returns>true if other is parallel and pointing to the same direction</returns>
        public bool IsParallelAndEquallyOrientedTo(IntParallelogram other)
        {
            bool b = false;

            // Being parallel alone would also accept edges that point the opposite way. The
            // positive dot products exclude those antiparallel edges.
            if (IntVector2D.AreParallel(this.E1, other.E1) && this.E1 * other.E1 > 0 && IntVector2D.AreParallel(this.E2, other.E2) && this.E2 * other.E2 > 0)
            {
                b = true;
            }

            return b;
        }

        /// <summary>
        /// Says whether the parallelogram is a rectangle or not.
        /// </summary>
        /// <returns>true if the parallelogram is a rectangle.</returns>
        public bool IsRectangle()
        {
            return IntVector2D.ArePerpendicular(E1, E2);
        }

        /// <summary>
        /// Checks whether the parallelogram is paraxial.
        /// </summary>
        /// <param name="o">If the parallelogram is paraxial, this variable stores
        /// the orientation of it.</param>
        /// <returns>True if the parallelogram is paraxial.</returns>
        public bool IsParaxial(out Orientation o)
        {
            bool b = false;
            o = Orientation.Unknown;

            // With E1 horizontal and E2 vertical, the cross product is E1.X*E2.Y. It is positive
            // only when both have the same sign, so a mixed-sign throw can only happen with
            // corners set through FromString or the string constructor.
            if (E1.Y == 0 && E2.X == 0)
            {
                b = true;

                if (E1.X > 0 && E2.Y > 0)
                {
                    o = Orientation.Orientation_0;
                }
                else if (E1.X < 0 && E2.Y < 0)
                {
                    o = Orientation.Orientation_180;
                }
                else
                {
                    throw new Hint(HintType.BAD_VECTOR_DIRECTION);
                }
            }
            else if (E1.X == 0 && E2.Y == 0)
            {
                b = true;

                if (E1.Y > 0 && E2.X < 0)
                {
                    o = Orientation.Orientation_90;
                }
                else if (E1.Y < 0 && E2.X > 0)
                {
                    o = Orientation.Orientation_270;
                }
                else
                {
                    throw new Hint(HintType.BAD_VECTOR_DIRECTION);
                }
            }
            else
            {
                // Any tilt at all, even a single pixel, makes the shape non-paraxial. The method
                // then returns false with the orientation NonParaxial.
                o = Orientation.NonParaxial;
            }

            return b;
        }

        /// <summary>
        /// Gets the surrounding rectangle of the parallelogram (i.e. the highest and 
        /// the lowest coordintates in x and y).
        /// </summary>
        /// <returns>The surrounding rectangle of the parallelogram.</returns>
        public IntParaxialRectangle GetSurroundingRectangle()
        {
            // initialisation with P0
            int left = P0.X;
            int right = P0.X;
            int top = P0.Y;
            int bottom = P0.Y;

            // Using else-if is sound because left <= right and top <= bottom hold at every step. A
            // value below left can never also be above right.
            if (_p1.X < left)
            {
                left = _p1.X;
            }
            else if (_p1.X > right)
            {
                right = _p1.X;
            }

            if (_p1.Y < top)
            {
                top = _p1.Y;
            }
            else if (_p1.Y > bottom)
            {
                bottom = _p1.Y;
            }

            if (_p2.X < left)
            {
                left = _p2.X;
            }
            else if (_p2.X > right)
            {
                right = _p2.X;
            }

            if (_p2.Y < top)
            {
                top = _p2.Y;
            }
            else if (_p2.Y > bottom)
            {
                bottom = _p2.Y;
            }

            // P3 is derived and not stored, so it has to be included explicitly. A rotated box
            // often reaches its extreme on P3.
            if (P3.X < left)
            {
                left = P3.X;
            }
            else if (P3.X > right)
            {
                right = P3.X;
            }

            if (P3.Y < top)
            {
                top = P3.Y;
            }
            else if (P3.Y > bottom)
            {
                bottom = P3.Y;
            }

            IntParaxialRectangle rectangle = new IntParaxialRectangle(left, right,
                                                                      top, bottom);

            return rectangle;
        }

		/// <summary>
		/// Checks, whether a point lies on the boundary or inside of the parallelogram.
        /// </summary>
		/// <param name="P">The point that shall be checked.</param>
        /// <param name="boundary">
        /// Returns <c>true</c>, if the point P lies on the boundary of this,
        /// <c>false</c> otherwise.
        /// </param>
        /// <returns>
        /// <c>true</c>, if the point P lies inside or on the boundary of this,
        /// <c>false</c> otherwise.
        /// </returns>
        public bool Encloses(IntVector2D P, out bool boundary)
        {
            bool enclosed = false;
            bool outside = true;
            boundary = false;

            double prodEdge;
            double prodEdgeSum;
            double distEdge01 = 0;
            double distEdge12 = 0;
            double distEdge20 = 0;
            double distEdge23 = 0;
            
            // get distances of input point from the two edge lines parallel to E1
            prodEdge = P.GetRelativeDistanceFromLine(this._p0, E1);
            // These are signed distances from the two lines through P0 and P2 along E1. A product
            // <= 0 means the point lies between them or on one of them. This first test is exact,
            // without any tolerance.
            prodEdgeSum = P.GetRelativeDistanceFromLine(this._p2, E1);

            // the point has to lie between both lines
            if ((prodEdge * prodEdgeSum) <= 0.0)
            {
                // get distances of input point from the two edge lines parallel to E2
                distEdge01 = P.GetRelativeDistanceFromLine(this._p0, E2);
                // The second pair of lines runs along E2 through P0 and P1. This test uses a
                // tolerance, so a point a rounding error beyond those lines still counts as
                // between them.
                distEdge23 = P.GetRelativeDistanceFromLine(this._p1, E2);

                // if the input point lies between both lines, it is not outside
                if (Constants.IsLessEqualWithTolerance( distEdge01 * distEdge23, 0.0 ))
                {
                    outside = false;
                }
            }
            
            if (!outside)
            {
                // check if point is on boundary of this parallelogram
                if (Constants.IsEqualWithTolerance(prodEdge, 0.0)
                    || Constants.IsEqualWithTolerance(prodEdgeSum, 0.0)
                    || Constants.IsEqualWithTolerance(distEdge01, 0.0) 
                    || Constants.IsEqualWithTolerance(distEdge23, 0.0))
                {
                    boundary = true;
                }
                else
                {
                    enclosed = true;
                }
            }

            return enclosed;
        }

        /// <summary>
        /// Checks for relative positions between this box and the rectangle <c>other</c>.
        /// </summary>
        /// <param name="other">The paraxial rectangle to compare this with.</param>
        /// <param name="info">
        /// Returns the <c>PositionInformation</c> container that holds additional 
        /// position information (e.g. four booleans telling whether any corner of 
        /// this is enclosed by other).
        /// </param>
        /// <returns>The relative position.</returns>
        public RelativePosition GetRelativePosition(
            DoubleParaxialRectangle other,
            out PositionInformation info)
        {
            DoubleParallelogram p = this;
            DoubleParallelogram op = other;

            // Both shapes are widened to doubles, so the comparison runs on the double
            // implementation with the same corners.
            return p.GetRelativePosition(op, out info);
        }

        /// <summary>
        /// Checks for relative positions between this box and the rectangle <c>other</c>.
        /// </summary>
        /// <param name="other">The paraxial rectangle to compare this with.</param>
        /// <param name="info">
        /// Returns the <c>PositionInformation</c> container that holds additional 
        /// position information (e.g. four booleans telling whether any corner of 
        /// this is enclosed by other).
        /// </param>
        /// <returns>The relative position.</returns>
        public RelativePosition GetRelativePosition(
            IntParaxialRectangle other,
            out PositionInformation info)
        {
            // The paraxial rectangle is turned into a parallelogram with its origin at Left/Top,
            // then compared by the integer overload below.
            IntParallelogram pgram = (IntParallelogram)other;

            return GetRelativePosition(pgram, out info);
        }
            
        /// <summary>
        /// Checks for relative positions between this parallelogram and the parallelogram <c>other</c>.
        /// </summary>
        /// <param name="other">The parallelogram to compare this with.</param>
        /// <param name="info">
        /// Returns the <c>PositionInformation</c> container that holds additional 
        /// position information (e.g. four booleans telling whether any corner of 
        /// this is enclosed by other).
        /// </param>
        /// <returns>The relative position.</returns>
        public RelativePosition GetRelativePosition(
            DoubleParallelogram other,
            out PositionInformation info)
        {
            DoubleParallelogram p = this;

            return p.GetRelativePosition(other, out info);
        }

        /// <summary>
        /// Checks for relative positions between this parallelogram and the parallelogram <c>other</c>.
        /// </summary>
        /// <param name="other">The parallelogram to compare this with.</param>
        /// <param name="info">
        /// Returns the <c>PositionInformation</c> container that holds additional 
        /// position information (e.g. four booleans telling whether any corner of 
        /// this is enclosed by other).
        /// </param>
        /// <returns>The relative position.</returns>
        public RelativePosition GetRelativePosition(
            IntParallelogram other, 
            out PositionInformation info)
        {
            // default position
            RelativePosition relPos = RelativePosition.Unknown;

            // set new info
            info = new PositionInformation(4, 4);

            // update positions info
            UpdatePositionInfo(other, info);

            // evaluate position info
            EvaluatePositionInfo(other, info, ref relPos);

            // return calculated relative position
            return relPos;
        }

        /// <summary>
        /// Returns the point <c>inputPoint</c> in local coordinates. This method is optimized for use
        /// in a processing queue, i.e. for handling many <c>inputPoints</c> with the same local coordinate system
        /// </summary>
        /// <param name="inputPoint">integer coordinates of a 2d point</param>
        /// <returns>double coordinates of the same points in a local coordinate system</returns>
        public DoubleVector2D GetCoordinatesInLocalReferenceSystem(IntVector2D inputPoint)
        {
            // The edge lengths and the transform matrix are rebuilt on every call. A zero-length
            // edge would divide by zero, but the point constructors rule that out.
            double l1 = E1.Norm();
            double l2 = E2.Norm();

            DoubleVector2D E1normed = new DoubleVector2D(E1.X / l1, E1.Y / l1);
            DoubleVector2D E2normed = new DoubleVector2D(E2.X / l2, E2.Y / l2);

            DoubleMatrix2D coordinateTransformationMatrix = DoubleMatrix2D.CoordinateTransform(E1normed, E2normed);
           
            // The point is first shifted so that P0 becomes the origin, and then expressed along
            // the unit directions of E1 and E2. The local units therefore stay at the global pixel
            // scale.
            DoubleVector2D pointTranslated = coordinateTransformationMatrix * (DoubleVector2D)(inputPoint - P0);

            return pointTranslated;
        }

        /// <summary>
        /// Returns the point <c>inputPoint</c> in global coordinates. This method is optimized for use
        /// in a processing queue, i.e. for handling many <c>inputPoints</c> with the same global coordinate system
        /// </summary>
        /// <param name="inputPoint">double coordinates of a 2d point</param>
        /// <returns>double coordinates of the same points in a global coordinate system</returns>
        public DoubleVector2D GetCoordinatesInGlobalReferenceSystem(DoubleVector2D inputPoint)
        {
            
            double l1 = E1.Norm();
            double l2 = E2.Norm();

            DoubleVector2D E1normed = new DoubleVector2D(E1.X / l1, E1.Y / l1);
            DoubleVector2D E2normed = new DoubleVector2D(E2.X / l2, E2.Y / l2);

            // This applies the inverse of the same transform used for local coordinates, so the
            // two methods undo each other up to floating-point error.
            DoubleMatrix2D coordinateTransformationMatrixInverse = DoubleMatrix2D.Inverse(DoubleMatrix2D.CoordinateTransform(E1normed, E2normed));

            // P0 is added after the inverse transform, matching the subtraction that happens
            // before the forward transform.
            DoubleVector2D pointTranslated =  coordinateTransformationMatrixInverse * inputPoint + P0;

            return pointTranslated;
        }

        /// <summary>
        /// Returns a paraxial rectangle that surrounds an input parallelogram. Only coordinates in the local coordinate system are used.
        /// </summary>
        /// <param name="inputParallelogram">parallelogram in the global coordinate system </param>
        /// <returns>Surrounding rectangle</returns>
        public DoubleParaxialRectangle GetSurroundingRectangleInLocalReferenceSystem(IntParallelogram inputParallelogram)
        {
            // coordinates of input in local reference system
            DoubleVector2D inputP0 = GetCoordinatesInLocalReferenceSystem(inputParallelogram.P0);
            DoubleVector2D corner1 = GetCoordinatesInLocalReferenceSystem(inputParallelogram.P1);
            DoubleVector2D corner2 = GetCoordinatesInLocalReferenceSystem(inputParallelogram.P2);
            DoubleVector2D corner3 = GetCoordinatesInLocalReferenceSystem(inputParallelogram.P3);

            // inputP0 is assumed to be a corner of the surrounding rectangle until checked with the three other corners
            double left = inputP0.X;
            double right = inputP0.X;
            double top = inputP0.Y;
            double bottom = inputP0.Y;

            // update,..if coordinate is smaller/larger
            left = Constants.IsLessWithTolerance(corner1.X, left) ? corner1.X : left;
            right = Constants.IsGreaterWithTolerance(corner1.X, right) ? corner1.X : right;
            top = Constants.IsLessWithTolerance(corner1.Y, top) ? corner1.Y : top;
            bottom = Constants.IsGreaterWithTolerance(corner1.Y, bottom) ? corner1.Y : bottom;
            
            left = Constants.IsLessWithTolerance(corner2.X, left) ? corner2.X : left;
            right = Constants.IsGreaterWithTolerance(corner2.X, right) ? corner2.X : right;
            top = Constants.IsLessWithTolerance(corner2.Y, top) ? corner2.Y : top;
            bottom = Constants.IsGreaterWithTolerance(corner2.Y, bottom) ? corner2.Y : bottom;

            left = Constants.IsLessWithTolerance(corner3.X, left) ? corner3.X : left;
            right = Constants.IsGreaterWithTolerance(corner3.X, right) ? corner3.X : right;
            top = Constants.IsLessWithTolerance(corner3.Y, top) ? corner3.Y : top;
            bottom = Constants.IsGreaterWithTolerance(corner3.Y, bottom) ? corner3.Y : bottom;

            // calculated coordinates of surrounding paraxial rectangle in local reference system
            DoubleParaxialRectangle surroundingRectangle = new DoubleParaxialRectangle(left, right, top, bottom);

            // done!
            return surroundingRectangle;
        }

        /// <summary>
        /// Calculates a parallelogram in the global reference system. 
        /// </summary>
        /// <param name="inputRectangle">Rectangle in the local reference system</param>
        /// <returns>A parallelogram in the global reference system</returns>
        public IntParallelogram GetCoordinatesInGlobalReferenceSystem(DoubleParaxialRectangle inputRectangle)
        {
            // convert rectangle to double parallelogram
            DoubleVector2D dP0 = new DoubleVector2D(inputRectangle.Left, inputRectangle.Top);
            DoubleVector2D dP1 = new DoubleVector2D(inputRectangle.Right, inputRectangle.Top);
            DoubleVector2D dP2 = new DoubleVector2D(inputRectangle.Left, inputRectangle.Bottom);

            DoubleVector2D dP0Transformed = GetCoordinatesInGlobalReferenceSystem(dP0);
            DoubleVector2D dP1Transformed = GetCoordinatesInGlobalReferenceSystem(dP1);
            DoubleVector2D dP2Transformed = GetCoordinatesInGlobalReferenceSystem(dP2);

            DoubleParallelogram dp = new DoubleParallelogram(dP0Transformed, dP1Transformed, dP2Transformed);

            // and then convert to the final iParallelogram
            IntParallelogram iParallelogram = (IntParallelogram)dp;

            return iParallelogram;
        }
        
        
        
        /// <summary>
        /// Calculates the surrounding Parallelogram of an array of rectangles whose E1 and E2 vectors have similar directions.
        /// </summary>
        /// <param name="inputGeos">List of rectangles to be encapsulated</param>
        /// <returns>Surrounding parallelogram</returns>
        public static IntParallelogram GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(List<IntParallelogram> inputGeos)
        {
            IntParallelogram resPgram = null;
            // A null list or an empty list returns null. A single element returns that same
            // instance, not a copy.
            if (inputGeos != null)
            {
                if (inputGeos.Count > 1)
                {
                    //indicates whether the vectors of the different parallelograms have similar directions
                    bool directionsSimilar = true;
                    //indicates whether any of the parallelograms has a zero horzQuotient and points to the right
                    bool isZeroHorzQuotient = false;

                    if (inputGeos[0] != null)
                    {
                        if (inputGeos[0].E1.X != 0)
                        {
                            //the vector E1 of the first rectangle is used as reference vector, its horzQuotient is calculated here
                            double firstHorzQuotient = inputGeos[0].E1.Y / (double)inputGeos[0].E1.X;
                            //used to calculate the horzQuotient of each parallelogram
                            double horzQuotient = 0.0;
                            foreach (IntParallelogram rgl in inputGeos)
                            {
                                if (rgl != null)
                                {
                                    //check if all of the parallelograms of the input array have similar horzQuotients and whether one of them has a zero horzQuotient
                                    if (rgl.E1.X != 0)
                                    {
                                        horzQuotient = rgl.E1.Y / (double)rgl.E1.X;

                                        //if the horzQuotient of a parallelogram is zero, check if this parallelogram is heading to the right
                                        if (horzQuotient == 0.0)
                                        {
                                            if (rgl.E1.X > 0)
                                            {
                                                isZeroHorzQuotient = true;
                                            }
                                        }
                                    }
                                }
                                // A slope difference above 0.05, roughly 2.9 degrees near
                                // horizontal, or an exactly vertical E1, which has no quotient,
                                // marks the directions as different.
                                if ((rgl != null && rgl.E1.X == 0) || System.Math.Abs(horzQuotient - firstHorzQuotient) > 0.05)
                                {
                                    directionsSimilar = false;
                                }
                            }
                        }
                    }

                    // When directions differ and at least one box is exactly horizontal and points
                    // right, the result is the plain axis-aligned bounding box of all inputs.
                    if (!directionsSimilar && (isZeroHorzQuotient == true))
                    {
                        //its all so simple...
                        IntVector2D p0 = inputGeos[0].P0;
                        IntVector2D p1 = inputGeos[0].P1;
                        IntVector2D p2 = inputGeos[0].P2;
                        int left = inputGeos[0].Left;
                        int right = inputGeos[0].Right;
                        int bottom = inputGeos[0].Bottom;
                        int top = inputGeos[0].Top;

                        foreach (IntParallelogram rgl in inputGeos)
                        {
                            if (rgl != null)
                            {
                                if (rgl.Left < left)
                                {
                                    left = rgl.Left;
                                }

                                if (rgl.Right > right)
                                {
                                    right = rgl.Right;
                                }

                                if (rgl.Bottom > bottom)
                                {
                                    bottom = rgl.Bottom;
                                }

                                if (rgl.Top < top)
                                {
                                    top = rgl.Top;
                                }
                            }
                        }

                        // The result is built from Left/Top, Right/Top and Left/Bottom. With right
                        // >= left and bottom >= top, a zero width or height would throw in the
                        // constructor.
                        p0 = new IntVector2D(left, top);
                        p1 = new IntVector2D(right, top);
                        p2 = new IntVector2D(left, bottom);

                        resPgram = new IntParallelogram(p0, p1, p2);

                    }
                    else
                    {

                        List<DoubleParallelogram> rectsInPgramOrigRefSys;

                        //aligns all rectangles to their mean direction
                        SmoothRectangleList(inputGeos, out rectsInPgramOrigRefSys);

                        //the first rectangle in the "now similar-direction-vector rectangle array" is the reference parallelogram now and is saved to rgl
                        DoubleParallelogram rgl = rectsInPgramOrigRefSys[0];

                        if (rgl != null)
                        {
                            double magE1 = rgl.E1.Norm();
                            double magE2 = rgl.E2.Norm();

                            //we're going to calculate the standard directions of the reference parallelogram rgl, each divided by the norm of E1 or E2
                            DoubleVector2D stdE1 = new DoubleVector2D((double)rgl.E1.X / magE1, (double)rgl.E1.Y / magE1);
                            DoubleVector2D stdE2 = new DoubleVector2D((double)rgl.E2.X / magE2, (double)rgl.E2.Y / magE2);
                                                     
                            //check if standard directions have been distorted "only slightly" and in this case correct them

                            CorrectSlightlyDistortedStandardardDirections(ref stdE1, ref stdE2);
                            
                            #region determination of internal basis coordinate system P Q

                            //determine rotation matrix P Q
                            DoubleMatrix2D rotMatPQ = DoubleMatrix2D.CoordinateTransform(stdE1, stdE2);
                                       
                            //at internal coordinate origin we have vector (0,0) with respect to the internal system
                            DoubleVector2D P0PQ = new DoubleVector2D(0.0, 0.0);
                            //vector of magE1 times stdE1
                            DoubleVector2D P1PQ = (DoubleVector2D)new DoubleVector2D(magE1, 0.0);
                            //vector of magE2 times stdE2
                            DoubleVector2D P2PQ = (DoubleVector2D)new DoubleVector2D(0.0, magE2);

                            #endregion


                            #region determination of enclosing parallelogram in internal basis

                            //find the maxima and minima of the apex points of the n given parallelograms, by apex I mean the parallelograms corners P0, P1 and P2
                            //these values are used to determine the outer limits of the surrounding parallelogram
                            double maxX = P1PQ.X;
                            // The extremes start from the reference box itself: x from 0 to magE1,
                            // and y from 0 to magE2.
                            double maxY = P2PQ.Y;
                            double minX = P0PQ.X;
                            double minY = P0PQ.Y;

                            //initialization of the stuff we're going to calculate in the following loop
                            DoubleVector2D affinedVector;
                            DoubleVector2D difVector;
                        
                            foreach(DoubleParallelogram dp in rectsInPgramOrigRefSys)
                            {
                                if(dp != null)
                                {
                                    //for each distorted rectangle: calculate the corners' positions with respect to the predetermined coordinate system.
                                    //if calculated position (with respect to new coordinate system) exceed maxX/minY/minX/maxY, these values are updated here.

                                    difVector = dp.P0 - rgl.P0;
                                    // For the minimum, only P0 is tested. The maximum in x uses P1
                                    // and the maximum in y uses P2, which fits boxes aligned to
                                    // the common frame.
                                    affinedVector = rotMatPQ * difVector;

                                    if(Constants.IsLessWithTolerance(affinedVector.X, minX))
                                    {
                                        minX = affinedVector.X;
                                    }
                                    if (Constants.IsLessWithTolerance(affinedVector.Y, minY))
                                    {
                                        minY = affinedVector.Y;
                                    }
                                    
                                    affinedVector = rotMatPQ * (dp.P1 - rgl.P0);
                                    if (Constants.IsGreaterWithTolerance(affinedVector.X, maxX))
                                    {
                                        maxX = affinedVector.X;
                                    }

                                    affinedVector = rotMatPQ * (dp.P2 - rgl.P0);
                                    if (Constants.IsGreaterWithTolerance(affinedVector.Y, maxY))
                                    {
                                        maxY = affinedVector.Y;
                                    }

                                }
                            
                            }

                            //q = origin of the surrounding parallelogram
                            DoubleVector2D q = rgl.P0 + minX * stdE1 + minY * stdE2;
                            //Q = second corner
                            DoubleVector2D Q = q + (-minX + maxX) * stdE1;

                            //_q = third corner
                            DoubleVector2D _q = q + (-minY + maxY) * stdE2;

                            // The corners are rounded to integers here, and the constructor check
                            // then applies to the rounded edges.
                            resPgram = new IntParallelogram((IntVector2D)q, (IntVector2D)Q, (IntVector2D)_q);
                            #endregion
                        }                                                               
                    }
                    
                }

                else if (inputGeos.Count == 1)
                {
                    resPgram = inputGeos[0];
                }
                

            }
            return resPgram;
        }


        /// <summary>
        /// Changes the current direction to a default one, if it is less than 1 degree
        /// different from such a one. The direction checked is that one in the direction of E1
        /// </summary>
        /// <returns> The corrected parallelogram is returned</returns>
        public IntParallelogram CorrectSmallDistortions()
        {
            // The compass sector of E1 selects which axis to snap to.
            Compass dirText = GetDirection();
            IntParallelogram retPgram = this;
            switch (dirText)
            {
                case Compass.East:
                    IntVector2D dir = new IntVector2D(1, 0);
                    IntVector2D upperContLine = new IntVector2D(0, 1);

                    double magE1;
                    magE1 = this.E1.Norm();
                    double cosine = (this.E1 * dir) / magE1;
                    if (cosine != 1.0D)
                    {
                        // 0.999848 is the cosine of 1 degree, so only E1 edges within 1 degree of
                        // the axis are snapped. An exact match (cosine 1) keeps this instance
                        // unchanged.
                        if (cosine > 0.999848)
                        {
                            // P0 stays fixed, and both edge lengths are kept (rounded) while their
                            // directions become axis-aligned.
                            IntVector2D p1_new = this.P0 + (IntVector2D)(magE1 * dir);
                            double magE2;
                            magE2 = this.E2.Norm();
                            // The E2 direction is chosen so that the cross product stays positive.
                            // For East, E1 (m,0) and E2 (0,n) give m*n > 0.
                            IntVector2D p2_new = this.P0 + (IntVector2D)(magE2 * upperContLine);
                            retPgram = new IntParallelogram(this.P0, p1_new, p2_new);

                        }
                    }
                    break;
                case Compass.North:

					dir = new IntVector2D(0,-1);
                    upperContLine = new IntVector2D(1, 0);

                    magE1 = this.E1.Norm();
                    cosine = (this.E1 * dir) / magE1;
                    if (cosine != 1.0D)
                    {
                        if (cosine > 0.999848)
                        {
                            IntVector2D p1_new = this.P0 + (IntVector2D)(magE1 * dir);
                            double magE2;
                            magE2 = this.E2.Norm();
                            IntVector2D p2_new = this.P0 + (IntVector2D)(magE2 * upperContLine);
                            retPgram = new IntParallelogram(this.P0, p1_new, p2_new);

                        }
                    }
                    break;
                case Compass.West:

					dir = new IntVector2D(-1,0);
					IntVector2D secondDir = new IntVector2D(0,-1);

                    magE1 = this.E1.Norm();
                    cosine = (this.E1 * dir) / magE1;
                    if (cosine != 1.0D)
                    {
                        if (cosine > 0.999848)
                        {
                            IntVector2D p1_new = this.P0 + (IntVector2D)(magE1 * dir);
                            double magE2;
                            magE2 = this.E2.Norm();
                            IntVector2D p2_new = this.P0 + (IntVector2D)(magE2 * secondDir);
                            retPgram = new IntParallelogram(this.P0, p1_new, p2_new);

                        }
                    }
                    break;
                case Compass.South:

					dir = new IntVector2D(0,1);
					secondDir = new IntVector2D(-1,0);
                    
                    magE1 = this.E1.Norm();
                    cosine = (this.E1 * dir) / magE1;
                    if (cosine != 1.0D)
                    {
                        if (cosine > 0.999848)
                        {
                            IntVector2D p1_new = this.P0 + (IntVector2D)(magE1 * dir);
                             double magE2;
                            magE2 = this.E2.Norm();
                            IntVector2D p2_new = this.P0 + (IntVector2D)(magE2 * secondDir);
                            retPgram = new IntParallelogram(this.P0, p1_new, p2_new);
                            
                        }
                    }
                    break;
                
            }
            // When no snapping happens, the result is this same instance, not a copy.
            return retPgram;

        }

        // covers one integer 2D parallelogram to n integer 2D parallelograms with equal parts,this->E1 is split pursuant to the number passed of parameter
        // the second and third vectors remain unchanged
        // the parameter n specifies in how many parts the rectangle is cut
        /// <summary>
        /// Covers the integer 2D parallelogram with <c>n</c> equally sized integer 2D parallelograms. In
        /// this case the E1 vector of the parallelogram is splitted pursuant to the n and the other vectors are 
        /// kept unchanged.
        /// </summary>
        /// <param name="n">The number into how many parts the parallelogram is splitted</param>
        /// <returns>List of splitted parallelograms.</returns>
        public List<IntParallelogram> nSplitHorizontally(int n)
        {
            List<IntParallelogram> nPgramSplittedHorz = new List<IntParallelogram>();

            double lengthBaseVector = this.E1.l2_Norm();
            DoubleVector2D unitVectorDir = (1.0d / lengthBaseVector) * this.E1;

            // The length of E1 must exceed 2n within tolerance, which means each piece must be
            // wider than two units. A length of 100 allows n up to 49.
            if (!Constants.IsGreaterWithTolerance(lengthBaseVector / 2, n))
            {
                throw new Hint(HintType.BIG_CODELENGTH);
            }

            // For a length of 100 and n = 4, every piece is 25 units along E1. Each start point is
            // rounded separately, so neighbouring pieces share their rounded edges.
            double virtDivisionLength = (double)lengthBaseVector / (double)n;
            DoubleVector2D baseUnitVectorVirtual = virtDivisionLength * unitVectorDir;

            for (int i = 0; i < n - 1; i++)
            {
                DoubleVector2D posIn = this._p0 + i * baseUnitVectorVirtual;
                IntVector2D pos = (IntVector2D)posIn;

                IntParallelogram pgram = new IntParallelogram(pos, (IntVector2D)(posIn + baseUnitVectorVirtual), pos + this.E2);

                nPgramSplittedHorz.Add(pgram);
            }

            // The last piece ends exactly at P1, so rounding never shortens or lengthens the total
            // span.
            DoubleVector2D posOut = this._p0 + (n - 1) * baseUnitVectorVirtual;
            IntVector2D posVec = (IntVector2D)posOut;

            IntParallelogram pgram2 = new IntParallelogram(posVec, this.P1, posVec + this.E2);

            nPgramSplittedHorz.Add(pgram2);

            return nPgramSplittedHorz;


        }

        /// <summary>
        /// Checks, whether this and <c>other</c> overlap. This means that the overlapping part amounts
        /// to at least a certain percentage of the smaller rectangle in horizontal direction. The ratio by
        /// which the parameters have to overlap is given in the parameter <c>ratio</c>.
        /// </summary>
        /// <param name="other">The parameter that has to be checked.</param>
        /// <param name="ratio">The ratio by which the parameters have to overlap.</param>
        /// <returns>Returns true, if this and other overlap.</returns>
        public bool OverlapsParallelRectangleInHorizontalDirection(IntParallelogram other, double ratio)
        {
            double widthThis = GetWidth();
            double widthOther = other.GetWidth();

            double minWidth = widthThis < widthOther ? widthThis : widthOther;

            // multiply ratio with width of smaller parallelogram
            double minOverlap = ratio * minWidth;

            double rellinethisRightWRTotherLeftBorder;
            double rellineOtherRightWRTthisLeftBorder;

            IntParallelogram other0 = other;

            // The distances are measured from the lines along E2 through this box's P1 and P0,
            // that is, its right and left borders.
            rellinethisRightWRTotherLeftBorder = other0.P0.GetAbsoluteDistanceFromLine(P1, E2);
            rellineOtherRightWRTthisLeftBorder = other0.P1.GetAbsoluteDistanceFromLine(P0, E2);

            if ((rellinethisRightWRTotherLeftBorder <= -minOverlap) && (rellineOtherRightWRTthisLeftBorder >= minOverlap))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Calculates respecting direction of this parallelogram. The direction vector is the angle between
        /// this.P0 and this.P1
        /// </summary>
        /// <returns>The compass direction of this parallelogram</returns>
        public Compass GetDirection()
        {
            Compass direction = Compass.East;
            int difX = this.P1.X - this.P0.X;
            int difY = this.P1.Y - this.P0.Y;

            // A tie with |dx| == |dy| counts as horizontal. A zero vector yields West.
            if (System.Math.Abs(difX) >= System.Math.Abs(difY))
            {
                if (difX > 0)
                {
                    direction = Compass.East;
                }
                else
                {
                    direction = Compass.West;
                }
            }
            else
            {
                if (difY > 0)
                {
                    direction = Compass.South;
                }
                else
                {
                    direction = Compass.North;
                }
            }

            return direction;
        }

        /// <summary>
        /// Casts an IntParallelogram to its double counterpart in a lossless way.
        /// </summary>
        /// <param name="iPgram">The value to be casted.</param>
        public static implicit operator DoubleParallelogram(IntParallelogram iPgram)
        {
            // Every int fits exactly in a double, so no precision is lost.
            DoubleVector2D p0 = (DoubleVector2D)iPgram._p0;
            DoubleVector2D p1 = (DoubleVector2D)iPgram._p1;
            DoubleVector2D p2 = (DoubleVector2D)iPgram._p2;

            DoubleParallelogram p = new DoubleParallelogram(p0, p1, p2);

            return p;
        }
        

        /// <summary>
        /// Casts a DoubleParallelogram to IntParallelogram.
        /// </summary>
        /// <param name="dPgram">The value to be casted to IntParallelogram.</param>
        /// <returns>A new IntParallelogram object.</returns>
        public static explicit operator IntParallelogram(DoubleParallelogram dPgram)
        {
            // calculated integer values of parallelogram
            IntVector2D castedP0 = (IntVector2D)dPgram.P0;
            IntVector2D castedP1 = (IntVector2D)dPgram.P1;
            IntVector2D castedP2 = (IntVector2D)dPgram.P2;

            int left;
            int top;
            int bottom;
            int right;

            Compass direction = dPgram.GetDirection();
            switch (direction)
            {
                case Compass.NorthEast:
                case Compass.SouthEast:
                case Compass.East:
                    left = System.Math.Max(castedP0.X + 1, castedP1.X);
                    top = castedP1.Y;
                    bottom = castedP2.X;
                    right = System.Math.Max(castedP0.Y + 1, castedP2.Y);
                    break;

                case Compass.NorthWest:
                case Compass.SouthWest:
                case Compass.West:
                    left = System.Math.Min(castedP0.X - 1, castedP1.X);
                    top = castedP1.Y;
                    bottom = castedP2.X;
                    right = System.Math.Min(castedP0.Y - 1, castedP2.Y);
                    break;

                case Compass.North:
                    left = castedP1.X;
                    top = System.Math.Min(castedP0.Y - 1, castedP1.Y);
                    bottom = System.Math.Max(castedP0.X + 1, castedP2.X);
                    right = castedP2.Y;
                    break;

                default:
                    left = castedP1.X;
                    top = System.Math.Max(castedP0.Y + 1, castedP1.Y);
                    bottom = System.Math.Min(castedP0.X - 1, castedP2.X);
                    right = castedP2.Y;

                    break;
            }

            IntVector2D newCastedP1 = new IntVector2D(left, top);
            IntVector2D newCastedP2 = new IntVector2D(bottom, right);

            IntParallelogram p = new IntParallelogram(castedP0, newCastedP1, newCastedP2);            

            return p;
        }



        /// <summary>
        /// Converts an <c>IntParaxialRectangle</c> to an <c>IntParallelogram</c>.
        /// </summary>
        /// <param name="rectangle">The paraxial rectangle to be converted.</param>
        /// <returns>A parallelogram, representing the same area as the paraxial rectangle.</returns>
        public static implicit operator IntParallelogram(IntParaxialRectangle rectangle)
        {
            // The cross product is (Right-Left)*(Bottom-Top). A rectangle with zero width or
            // height, or with inverted sides, throws.
            IntVector2D p0 = new IntVector2D(rectangle.Left, rectangle.Top);
            IntVector2D p1 = new IntVector2D(rectangle.Right, rectangle.Top);
            IntVector2D p2 = new IntVector2D(rectangle.Left, rectangle.Bottom);

            IntParallelogram par = new IntParallelogram(p0, p1, p2);

            return par;
        }
                
        /// <summary>
        /// Updates the position info as it is used for EvaluatePositionInfo: we insert
        /// true values for all corners of this which are enclosed by other and all
        /// corners of other which are enclosed by this.
        /// </summary>
        private void UpdatePositionInfo(IntParallelogram other, PositionInformation info)
        {
            // check if other.encloses(p0), set attribute
            if (other.Encloses(this.P0, out info.ThisCornerOnBoundaryOfOther[0]))
            {
                info.OtherEnclosesThisCorner[0] = true;
            }
            // check if other.encloses(p1), set attribute
            if (other.Encloses(this.P1, out info.ThisCornerOnBoundaryOfOther[1]))
            {
                info.OtherEnclosesThisCorner[1] = true;
            }
            // check if other.encloses(p2), set attribute
            if (other.Encloses(this.P2, out info.ThisCornerOnBoundaryOfOther[2]))
            {
                info.OtherEnclosesThisCorner[2] = true;
            }
            // check if other.encloses(p3), set attribute
            if (other.Encloses(this.P3, out info.ThisCornerOnBoundaryOfOther[3]))
            {
                info.OtherEnclosesThisCorner[3] = true;
            }
            // check if this.encloses(other.p0), set attribute
            if (Encloses(other.P0, out info.OtherCornerOnBoundaryOfThis[0]))
            {
                info.ThisEnclosesOtherCorner[0] = true;
            }
            // check if this.encloses(other.p1), set attribute
            if (Encloses(other.P1, out info.OtherCornerOnBoundaryOfThis[1]))
            {
                info.ThisEnclosesOtherCorner[1] = true;
            }
            // check if this.encloses(other.p2), set attribute
            if (Encloses(other.P2, out info.OtherCornerOnBoundaryOfThis[2]))
            {
                info.ThisEnclosesOtherCorner[2] = true;
            }
            // check if this.encloses(other.p3), set attribute
            if (Encloses(other.P3, out info.OtherCornerOnBoundaryOfThis[3]))
            {
                info.ThisEnclosesOtherCorner[3] = true;
            }
        }

        /// <summary>
        /// Evaluates the input PositionInfo structure, and returns the relative position
        /// of <c>this</c> and <c>other</c>.
        /// </summary>
        private void EvaluatePositionInfo(
            IntParallelogram other,
            PositionInformation info, 
            ref RelativePosition relPos)
        {
            // The order matters. Strict containment is checked first, then shapes lying entirely
            // on each other's boundary, and then partial overlap before touching.
            if (info.OtherEnclosesThisCorner[0] &&
                info.OtherEnclosesThisCorner[1] &&
                info.OtherEnclosesThisCorner[2] &&
                info.OtherEnclosesThisCorner[3])
            {
                relPos = RelativePosition.ThisInOther;
            }
            else if (info.ThisEnclosesOtherCorner[0] &&
                     info.ThisEnclosesOtherCorner[1] &&
                     info.ThisEnclosesOtherCorner[2] &&
                     info.ThisEnclosesOtherCorner[3])
            {
                relPos = RelativePosition.OtherInThis;
            }
            else if (info.ThisCornerOnBoundaryOfOther[0] &&
                     info.ThisCornerOnBoundaryOfOther[1] &&
                     info.ThisCornerOnBoundaryOfOther[2] &&
                     info.ThisCornerOnBoundaryOfOther[3])
            {
                // All corners of both shapes on each other's boundary means the shapes coincide.
                // If only this shape's corners are on the boundary, this shape lies inside the
                // other.
                if (info.OtherCornerOnBoundaryOfThis[0] &&
                    info.OtherCornerOnBoundaryOfThis[1] &&
                    info.OtherCornerOnBoundaryOfThis[2] &&
                    info.OtherCornerOnBoundaryOfThis[3])
                {
                    relPos = RelativePosition.Identical;
                }
                else
                {
                    relPos = RelativePosition.ThisInOther;
                }
            }
            else if (info.OtherCornerOnBoundaryOfThis[0] &&
                     info.OtherCornerOnBoundaryOfThis[1] &&
                     info.OtherCornerOnBoundaryOfThis[2] &&
                     info.OtherCornerOnBoundaryOfThis[3])
            {
                relPos = RelativePosition.OtherInThis;
            }
            else if (info.OtherEnclosesThisCorner[0] ||
                     info.OtherEnclosesThisCorner[1] ||
                     info.OtherEnclosesThisCorner[2] ||
                     info.OtherEnclosesThisCorner[3] ||
                     info.ThisEnclosesOtherCorner[0] ||
                     info.ThisEnclosesOtherCorner[1] ||
                     info.ThisEnclosesOtherCorner[2] ||
                     info.ThisEnclosesOtherCorner[3])
            {
                relPos = RelativePosition.PartialOverlap;
            }
            else if (info.OtherCornerOnBoundaryOfThis[0] ||
                     info.OtherCornerOnBoundaryOfThis[1] ||
                     info.OtherCornerOnBoundaryOfThis[2] ||
                     info.OtherCornerOnBoundaryOfThis[3] ||
                     info.ThisCornerOnBoundaryOfOther[0] ||
                     info.ThisCornerOnBoundaryOfOther[1] ||
                     info.ThisCornerOnBoundaryOfOther[2] ||
                     info.ThisCornerOnBoundaryOfOther[3])
            {
                relPos = RelativePosition.Touching;
            }
            else
            {
                relPos = RelativePosition.Disjoint;
            }

            // The distance is the vector from this center to the other center, set for every
            // outcome.
            info.Distance = other.Center - this.Center;
        }
     
        /// <summary>
        /// Aligns a list of rectangles to their mean direction: every rectangle keeps its origin and edge lengths,
        /// but gets the mean direction and its perpendicular as edge directions.
        /// </summary>
        /// <param name="inputGeos">list of rectangles to be matched</param>
        /// <param name="outputGeos">result list of rectangles after smoothing</param>
        private static void SmoothRectangleList(List<IntParallelogram> inputGeos, out List<DoubleParallelogram> outputGeos)
        {
            outputGeos = new List<DoubleParallelogram>();
            double sumOfEDif01 = 0.0;
            double sumOfEDif12 = 0.0;
            // Null entries are subtracted from this count, so they do not weigh into the mean
            // direction.
            int numOfParas = inputGeos.Count;

            if (inputGeos.Count > 1)
            {
                foreach (IntParallelogram rect in inputGeos)
                {
                    if (rect != null)
                    {
                        //E1x / norm(E1) is cosinus, E1y / norm(E1) is sinus
                        double normE1 = rect.E1.Norm();
                        // Each E1 is added as a unit vector (cos, sin), so long and short boxes
                        // count equally.
                        sumOfEDif01 += (double)rect.E1.X / normE1;
                        sumOfEDif12 += (double)rect.E1.Y / normE1;
                    }
                    else
                    {
                        numOfParas -= 1;
                    }
                }
                if (numOfParas > 0)
                {
                    //calculate middle vector of the input parallelogram directions
                    if (!Constants.IsEqualWithTolerance(sumOfEDif01, 0.0) || !Constants.IsEqualWithTolerance(sumOfEDif12, 0.0))
                    {
                        sumOfEDif01 /= numOfParas;
                        sumOfEDif12 /= numOfParas;
                    }
                    else
                    {
                        //if both directions are zero: use the (0º)-direction
                        sumOfEDif01 = 1;
                        sumOfEDif12 = 0;
                    }

                    DoubleVector2D base0 = new DoubleVector2D(sumOfEDif01, sumOfEDif12);
                    //normalize the direction vector
                    base0 = (1 / base0.Norm()) * base0;

                    //calculate the orthogonal direction vector
                    DoubleVector2D base2 = base0.Perpendicular();
                    // 						 ^base2				
                    // 						 |
                    //                  base0 |   
                    //                   <----o

                    //there is a new rectangle for each input rect, with equal values for direction vectors
                    foreach (IntParallelogram rect in inputGeos)
                    {
                        // Nulls are kept in place, so output indexes match the input indexes.
                        if (rect != null)
                        {
                            double magBase0 = rect.E1.Norm();
                            double magBase2 = rect.E2.Norm();;

                            // Every box keeps its P0 and its edge lengths. Only the edge
                            // directions are replaced.
                            DoubleVector2D newRt0 = new DoubleVector2D((double)rect.P0.X, (double)rect.P0.Y);
                            DoubleVector2D newRt1 = newRt0 + magBase0 * base0;
                            DoubleVector2D newRt2 = newRt0 + magBase2 * base2;

                            DoubleParallelogram dpRect = new DoubleParallelogram(newRt0, newRt1, newRt2);

                            outputGeos.Add(dpRect);
                        }

                        else
                        {
                            outputGeos.Add(null);
                        }
                    }
                }
                else
                {
                    // When all entries are null, the output holds the same number of nulls.
                    for (int i = 0; i < inputGeos.Count; i++)
                    {
                        outputGeos.Add(null);
                    }

                    return;
                }
            }
            else if (inputGeos.Count == 1)
            {
                // A single box is converted unchanged, without any direction smoothing.
                outputGeos.Add((DoubleParallelogram)inputGeos[0]);
            }
           
        }

        /// <summary>
        /// Checks if both input directions and different absolute values are near one of the "standard directions" 
        /// (west/east/north/south) and, in this case, corrects the more exact values.
        /// </summary>
        /// <param name="direction1">local direction 1</param>
        /// <param name="direction2">local direction 2</param>
        private static void CorrectSlightlyDistortedStandardardDirections(ref DoubleVector2D direction1, ref DoubleVector2D direction2)
        {
            // Each branch needs both vectors within 0.01 per component of a unit axis pair. The
            // four pairs are the same orientations that IsParaxial names 0, 270, 180 and 90.
            if ((direction1.X > 0.99) && (direction1.X < 1.01) && (direction1.Y > -0.01) && (direction1.Y < 0.01) &&
                (direction2.X > -0.01) && (direction2.X < 0.01) && (direction2.Y > 0.99) && (direction2.Y < 1.01))
            {
                direction1 = new DoubleVector2D(1, 0);
                direction2 = new DoubleVector2D(0, 1);
            }

            else if ((direction1.X > -0.01) && (direction1.X < 0.01) && (direction1.Y > -1.01) && (direction1.Y < -0.99) &&
                (direction2.X > 0.99) && (direction2.X < 1.01) && (direction2.Y > -0.01) && (direction2.Y < 0.01))
            {
                direction1 = new DoubleVector2D(0, -1);
                direction2 = new DoubleVector2D(1, 0);
            }

            else if ((direction1.X > -1.01) && (direction1.X < -0.99) && (direction1.Y > -0.01) && (direction1.Y < 0.01) &&
                (direction2.X > -0.01) && (direction2.X < 0.01) && (direction2.Y > -1.01) && (direction2.Y < -0.99))
            {
                direction1 = new DoubleVector2D(-1, 0);
                direction2 = new DoubleVector2D(0, -1);
            }

            else if ((direction1.X > -0.01) && (direction1.X < 0.01) && (direction1.Y > 0.99) && (direction1.Y < 1.01) &&
                (direction2.X > -1.01) && (direction2.X < -0.99) && (direction2.Y > -0.01) && (direction2.Y < 0.01))
            {
                direction1 = new DoubleVector2D(0, 1);
                direction2 = new DoubleVector2D(-1, 0);
            }

        }
	}
}
