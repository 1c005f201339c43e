namespace EvroLia.Geometry
{
   using System.Collections.Generic;
   using EvroLia.Serialization;

   /// <summary>
   /// A paraxial rectangle is a rectangle with two pair of edges that are parallel to the 
   /// coordinate axes.  This class is made for efficiency reasons, because tests are easier to evaluate than 
   /// for the more general parallelogram.
   /// </summary>
   public class IntParaxialRectangle : IGeometry<int, IntVector2D>
   {
      /// <summary>
      /// The x-coordinates of the left edge
      /// </summary>
      private int _left;

      /// <summary>
      /// The x-coordinates of the right edge
      /// </summary>
      private int _right;

      /// <summary>
      /// The y-coordinates of the upper edge
      /// </summary>
      private int _top;

      /// <summary>
      /// The y-coordinates of the lower edge
      /// </summary>
      private int _bottom;

      /// <summary>
      /// Initializes a new instance of the IntParaxialRectangle class.
      /// </summary>
      /// <param name="left">The x-coordinate of the left boundary of the rectangle</param>
      /// <param name="right">The x-coordinate of the right boundary of the rectangle</param>
      /// <param name="top">The y-coordinate of the top boundary of the rectangle</param>
      /// <param name="bottom">The y-coordinate of the bottom boundary of the rectangle</param>
      public IntParaxialRectangle(int left, int right, int top, int bottom)
      {
         _left = left;
         _right = right;
         _top = top;
         _bottom = bottom;

         // Right must exceed left and bottom must exceed top by at least one, so zero-width or
         // zero-height rectangles are rejected. The fields are assigned before the check, but the
         // throw leaves no instance behind.
         if ((right - left <= 0) || (bottom - top <= 0))
         {
            // This is a degenerate case
            throw new Messaging.Hint(Messaging.HintType.DevelopmentHint);
         }
      }

      /// <summary>
      /// Initializes a new instance of the IntParaxialRectangle class
      /// </summary>
      /// <param name="other">The paraxial rectangle from which the values should be copied</param>
      public IntParaxialRectangle(IntParaxialRectangle other)
         : this(other._left, other._right, other._top, other._bottom)
      {
      }

      /// <summary>
      /// Initializes a new instance of the IntParaxialRectangle class
      /// </summary>
      /// <param name="other">The paraxial rectangle from which the values should be copied</param>
      public IntParaxialRectangle(IntParallelogram other)
      {
         // Test of the parallelogram
         Orientation orient;
         // Only a parallelogram whose edges run along the axes can be stored as four coordinates;
         // the orientation result is not used.
         if (!other.IsParaxial(out orient))
         {
            throw new Messaging.Hint(Messaging.HintType.DevelopmentHint);
         }

         // The corners are read as P0 top-left, P1 top-right and P2 bottom-left. Unlike the
         // four-value constructor, no check for positive width or height is made here.
         _left = other.P0.X;
         _right = other.P1.X;
         _top = other.P1.Y;
         _bottom = other.P2.Y;
      }

      /// <summary>
      /// Initializes a new instance of the IntParaxialRectangle class
      /// </summary>
      /// <param name="p0">Upper left corner</param>
      /// <param name="p1">Upper right corner</param>
      /// <param name="p2">Lower left corner</param>
      public IntParaxialRectangle(IntVector2D p0, IntVector2D p1, IntVector2D p2)
      {
         // Test of the parallelogram
         IntParallelogram p = new IntParallelogram(p0, p1, p2);
         Orientation orient;
         // The three corners are first assembled into a parallelogram so that the same paraxial
         // test applies to loose points.
         if (!p.IsParaxial(out orient))
         {
            throw new Messaging.Hint(Messaging.HintType.DevelopmentHint);
         }

         _left = p.P0.X;
         _right = p.P1.X;
         _top = p.P1.Y;
         _bottom = p.P2.Y;
      }

      /// <summary>
      /// Gets the x-coordinate of the left edge
      /// </summary>
      public int Left
      {
         get { return _left; }
      }

      /// <summary>
      /// Gets the x-coordinate of the right edge
      /// </summary>
      public int Right
      {
         get { return _right; }
      }

      /// <summary>
      /// Gets the y-coordinate of the upper edge
      /// </summary>
      public int Top
      {
         get { return _top; }
      }

      /// <summary>
      /// Gets the y-coordinate of the lower edge
      /// </summary>
      public int Bottom
      {
         get { return _bottom; }
      }

      /// <summary>
      /// Gets the TopLeft point
      /// </summary>
      public IntVector2D TopLeft
      {
         get { return new IntVector2D(this.Left, this.Top); }
      }

      /// <summary>
      /// Gets the Origin point
      /// </summary>
      public IntVector2D Origin
      {
         get { return this.TopLeft; }
      }

      /// <summary>
      /// Gets the TopRight point
      /// </summary>
      public IntVector2D TopRight
      {
         get { return new IntVector2D(this.Right, this.Top); }
      }

      /// <summary>
      /// Gets the BottomLeft point
      /// </summary>
      public IntVector2D BottomLeft
      {
         get { return new IntVector2D(this.Left, this.Bottom); }
      }

      /// <summary>
      /// Gets the BottomRight point
      /// </summary>
      public IntVector2D BottomRight
      {
         get { return new IntVector2D(this.Right, this.Bottom); }
      }

      /// <summary>
      /// Gets a point with double coordinates that lies in the center of the paraxial rentangle
      /// </summary>
      public DoubleVector2D Center
      {
         get
         {
            // Half the extent is added to the near edge, so odd sizes give a fractional centre.
            // For example, left 0 and right 5 give centerX 2.5.
            double centerX = _left + ((_right - _left) * 0.5);
            double centerY = _top + ((_bottom - _top) * 0.5);
            DoubleVector2D result = new DoubleVector2D(centerX, centerY);

            return result;
         }
      }

      /// <summary>
      /// Gets the number of corners of the paraxial rentangle
      /// </summary>
      public int NumberOfCorners
      {
         get { return 4; }
      }

      /// <summary>
      /// Gives back a string representation of this object
      /// </summary>
      /// <returns>Returns a string representation of this object</returns>
      public override string ToString()
      {
         string str = "{0} {1} {2} {3}";
         string output = string.Format(str, _left, _right, _top, _bottom);
         return output;
      }

      /// <summary>
      /// Initializes this instance with the values given in an xml string.
      /// </summary>
      /// <param name="xmlString">A string in xml format for an object of type IntParaxialRectangle</param>
      public void FromString(string xmlString)
      {
         // The text is four whitespace-separated integers in the order left, right, top, bottom,
         // the same order that ToString writes.
         StringParser xp = new StringParser();
         xp.Open(xmlString);

         xp.SkipWhiteSpace();
         // Values read here skip the constructor check, so a string such as "5 0 0 5" produces a
         // rectangle whose right edge lies left of its left edge.
         _left = xp.ReadInt();

         xp.SkipWhiteSpace();
         _right = xp.ReadInt();

         xp.SkipWhiteSpace();
         _top = xp.ReadInt();

         xp.SkipWhiteSpace();
         _bottom = xp.ReadInt();
      }

      /// <summary>
      /// Checks whether the given point is within the boundaries of this rectangle.
      /// 'boundary' is true, if it is located on an edge of the rectangle.
      /// </summary>
      /// <param name="P">the given point</param>
      /// <param name="boundary">'true' if P is located on an edge</param>
      /// <returns>Returns true, if the point is located within the boundaries of this rectangle.</returns>
      public bool Encloses(IntVector2D P, out bool boundary)
      {
         // The return value is true only for strict interior points. A point on an edge returns
         // false with boundary set to true, and a point outside returns false with boundary false.
         bool pInLine = false;
         boundary = false;

         if ((P.X >= this.Left) && (P.X <= Right))
         {
            if ((P.Y >= this.Top) && (P.Y <= Bottom))
            {
               if ((P.X == this.Left) || (P.X == Right) || (P.Y == this.Top) || (P.Y == Bottom))
               {
                  boundary = true;
               }
               else
               {
                  pInLine = true;
               }
            }
         }

         return pInLine;
      }

      /// <summary>
      /// Decides if the intersection of 'this' and 'other' is a part of both areas or not.  The return value is negative
      /// if both objects do not have an intersection.  It is 0, if the intersection is an element of dimension 0 (e.g. one point).
      /// If the intersection is an an element of dimension 1 (e.g. a line) then the return value is 1.
      /// </summary>
      /// <param name="other">The other geometric object</param>
      /// <param name="intersectionDimension">The dimension of the intersecting element or -1 if no intersection was found.</param>
      /// <returns>True, if an intersection was found</returns>
      public bool Intersects(IntParaxialRectangle other, out short intersectionDimension)
      {
         bool r = true;

         // If left > right, than this code does not work, but this case does not exist
         int l = (this.Left > other.Left) ? this.Left : other.Left;
         int rt = (this.Right < other.Right) ? this.Right : other.Right;

         // Both rectangles sharing a positive-width span is required before dimension 2 is
         // possible. If the spans only meet at one x value, the result can be at most a line.
         if (l < rt)
         {
            int a = (this.Top > other.Top) ? this.Top : other.Top;
            int b = (this.Bottom < other.Bottom) ? this.Bottom : other.Bottom;

            if (a < b)
            {
               intersectionDimension = 2;
               r = true;
            }
            else if (a == b)
            {
               intersectionDimension = 1;
               r = true;
            }
            else
            {
               intersectionDimension = -1;
               r = false;
            }
         }
         else if (l == rt)
         {
            int a = (this.Top > other.Top) ? this.Top : other.Top;
            int b = (this.Bottom < other.Bottom) ? this.Bottom : other.Bottom;

            if (a < b)
            {
               intersectionDimension = 1;
               r = true;
            }
            else if (a == b)
            {
               intersectionDimension = 0;
               r = true;
            }
            else
            {
               intersectionDimension = -1;
               r = false;
            }
         }
         else
         {
            intersectionDimension = -1;
            r = false;
         }

         return r;
      }

      /// <summary>
      /// This method calculates the position of this paraxial rentangle relative to the other one with double values.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this paraxial rectangle to the other one.</returns>
      public RelativePosition GetRelativePosition(DoubleParaxialRectangle other, out PositionInformation info)
      {
         // The implicit conversion to double coordinates lets the double implementation do this
         // comparison.
         DoubleParaxialRectangle thisRect = this;
         return thisRect.GetRelativePosition(other, out info);
      }

      /// <summary>
      /// This method calculates the position of this paraxial rentangle relative to the other one with integer values.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this paraxial rectangle to the other one.</returns>
      public RelativePosition GetRelativePosition(IntParaxialRectangle other, out PositionInformation info)
      {
         RelativePosition relPos = RelativePosition.Unknown;
         // Four slots are used because this rectangle and the other shape each have four corners.
         info = new PositionInformation(4, 4);

         // The other rectangle is cast to a parallelogram so that its Encloses and corner points
         // P0 to P3 can be used.
         this.UpdatePositionInfo((IntParallelogram)other, info);

         // evaluate position info
         this.EvaluatePositionInfo(other, info, ref relPos);

         return relPos;
      }

      /// <summary>
      /// This method calculates the position of this paraxial rentangle relative to a parallelogram with double values.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this paraxial rectangle to the other one.</returns>
      public RelativePosition GetRelativePosition(DoubleParallelogram other, out PositionInformation info)
      {
         DoubleParaxialRectangle thisRect = this;
         DoubleParallelogram thisPara = (DoubleParallelogram)thisRect;
         return thisPara.GetRelativePosition(other, out info);
      }

      /// <summary>
      /// This method calculates the position of this paraxial rentangle relative to a parallelogram with integer values.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this paraxial rectangle to the other one.</returns>
      public RelativePosition GetRelativePosition(IntParallelogram other, out PositionInformation info)
      {
         // An explicit conversion to IntParallelogram is used here so that the parallelogram
         // implementation makes the decision.
         IntParallelogram thisPara = (IntParallelogram)this;
         return thisPara.GetRelativePosition(other, out info);
      }

      /// <summary>
      /// Calculates the surrounding rectangle of a collection of paraxial rectangles.
      /// </summary>
      /// <param name="rectangles">The collection of rectangles</param>
      /// <returns>Returns the surrounding rectangle</returns>
      public static IntParaxialRectangle GetSurroundingRectangle(ICollection<IntParaxialRectangle> rectangles)
      {
         // The starting values are the extremes of int, so the first rectangle always replaces
         // them.
         int leftmost = int.MaxValue;
         int rightmost = int.MinValue;
         int topmost = int.MaxValue;
         int bottommost = int.MinValue;

         // If the collection is empty, the values stay at their starting extremes, with left
         // greater than right, so the constructor throws.
         foreach (IntParaxialRectangle rect in rectangles)
         {
            if (rect.Left < leftmost)
            {
               leftmost = rect.Left;
            }

            if (rect.Right > rightmost)
            {
               rightmost = rect.Right;
            }

            if (rect.Top < topmost)
            {
               topmost = rect.Top;
            }

            if (rect.Bottom > bottommost)
            {
               bottommost = rect.Bottom;
            }
         }

         IntParaxialRectangle surroundingRect = new IntParaxialRectangle(leftmost, rightmost, topmost, bottommost);

         return surroundingRect;
      }

      /// <summary>
      /// A conversion to double coordinates.
      /// </summary>
      /// <param name="iRect">The Int paraxial rectangle.</param>
      /// <returns>A paraxial rectangle in double coordinates.</returns>
      public static implicit operator DoubleParaxialRectangle(IntParaxialRectangle iRect)
      {
         DoubleParaxialRectangle dRect = new DoubleParaxialRectangle(
            iRect.Left, iRect.Right, iRect.Top, iRect.Bottom);
         return dRect;
      }

      /// <summary>
      /// A conversion to integer coordinates.
      /// </summary>
      /// <param name="dRect">The double paraxial rectangle.</param>
      /// <returns>A paraxial rectangle in integer coordinates.</returns>
      public static explicit operator IntParaxialRectangle(DoubleParaxialRectangle dRect)
      {
         // Each edge is rounded separately, so a double rectangle narrower than one unit can round
         // to zero width and make the constructor throw.
         IntParaxialRectangle iRect = new IntParaxialRectangle(
            IntVector2D.ConvertDoubleToInt(dRect.Left),
            IntVector2D.ConvertDoubleToInt(dRect.Right),
            IntVector2D.ConvertDoubleToInt(dRect.Top),
            IntVector2D.ConvertDoubleToInt(dRect.Bottom));
         return iRect;
      }

      /// <summary>
      /// Updates the position information for this relative to the other one.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">the position info to update</param>
      private void UpdatePositionInfo(IntParallelogram other, PositionInformation info)
      {
         // check all 4 corners of this paraxial rectangle
         IntVector2D corner1 = new IntVector2D(_left, _top);
         IntVector2D corner2 = new IntVector2D(_right, _top);
         IntVector2D corner3 = new IntVector2D(_left, _bottom);
         IntVector2D corner4 = new IntVector2D(_right, _bottom);

         // check whether any corner of this paraxial rectangle is enclosed in the other parallelogram
         if (other.Encloses(corner1, out info.ThisCornerOnBoundaryOfOther[0]))
         {
            info.OtherEnclosesThisCorner[0] = true;
         }

         if (other.Encloses(corner2, out info.ThisCornerOnBoundaryOfOther[1]))
         {
            info.OtherEnclosesThisCorner[1] = true;
         }

         if (other.Encloses(corner3, out info.ThisCornerOnBoundaryOfOther[2]))
         {
            info.OtherEnclosesThisCorner[2] = true;
         }

         if (other.Encloses(corner4, out info.ThisCornerOnBoundaryOfOther[3]))
         {
            info.OtherEnclosesThisCorner[3] = true;
         }

         // check whether any corner of the other parallelogram is enclosed in this  paraxial rectangle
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
      }

      /// <summary>
      /// Evaluates the relative position of this paraxial rentangle relative to the other one.
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">additional position information</param>
      /// <param name="relPos">relative position as output parameter</param>
      private void EvaluatePositionInfo(IntParaxialRectangle other, PositionInformation info, ref RelativePosition relPos)
      {
         // this paraxial rectangle lies within the area of the other parallelogram
         if (info.OtherEnclosesThisCorner[0]
            && info.OtherEnclosesThisCorner[1]
            && info.OtherEnclosesThisCorner[2]
            && info.OtherEnclosesThisCorner[3])
         {
            relPos = RelativePosition.ThisInOther;
         }
         else if (info.ThisEnclosesOtherCorner[0]
            && info.ThisEnclosesOtherCorner[1]
            && info.ThisEnclosesOtherCorner[2]
            && info.ThisEnclosesOtherCorner[3])
         {
            // an other parallelogram lies within the area of this paraxial rectangle
            relPos = RelativePosition.OtherInThis;
         }
         else if (info.ThisCornerOnBoundaryOfOther[0]
            && info.ThisCornerOnBoundaryOfOther[1]
            && info.ThisCornerOnBoundaryOfOther[2]
            && info.ThisCornerOnBoundaryOfOther[3])
         {
            // the corners of this paraxial rectangle lie on the boundary of the other parallelogram
            if (info.OtherCornerOnBoundaryOfThis[0]
               && info.OtherCornerOnBoundaryOfThis[1]
               && info.OtherCornerOnBoundaryOfThis[2]
               && info.OtherCornerOnBoundaryOfThis[3])
            {
               // the corners of the other parallelogram lie on the boundary of this paraxial rectangle
               relPos = RelativePosition.Identical;
            }
            else
            {
               relPos = RelativePosition.ThisInOther;
            }
         }
         else if (info.OtherCornerOnBoundaryOfThis[0]
            && info.OtherCornerOnBoundaryOfThis[1]
            && info.OtherCornerOnBoundaryOfThis[2]
            && info.OtherCornerOnBoundaryOfThis[3])
         {
            relPos = RelativePosition.OtherInThis;
         }
         else if (info.OtherEnclosesThisCorner[0]
            || info.OtherEnclosesThisCorner[1]
            || info.OtherEnclosesThisCorner[2]
            || info.OtherEnclosesThisCorner[3]
            || info.ThisEnclosesOtherCorner[0]
            || info.ThisEnclosesOtherCorner[1]
            || info.ThisEnclosesOtherCorner[2]
            || info.ThisEnclosesOtherCorner[3])
         {
            // at least one corner of either the paraxial rectangle or the parallelogram lies within the area of each others
            relPos = RelativePosition.PartialOverlap;
         }
         else if (info.OtherCornerOnBoundaryOfThis[0]
            || info.OtherCornerOnBoundaryOfThis[1]
            || info.OtherCornerOnBoundaryOfThis[2]
            || info.OtherCornerOnBoundaryOfThis[3]
            || info.ThisCornerOnBoundaryOfOther[0]
            || info.ThisCornerOnBoundaryOfOther[1]
            || info.ThisCornerOnBoundaryOfOther[2]
            || info.ThisCornerOnBoundaryOfOther[3])
         {
            // at least one corner of the parallelogram or the paraxial rectangle lies on the boundary of the other
            relPos = RelativePosition.Touching;
         }
         else
         {
            relPos = RelativePosition.Disjoint;
         }

         // The distance is the vector from this centre to the other centre, in double coordinates.
         info.Distance = other.Center - this.Center;
      }
   }
}
