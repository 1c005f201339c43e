namespace EvroLia.Geometry
{
   /// <summary>
   /// A paraxial rectangle with double coordinates: the double twin of IntParaxialRectangle.
   /// </summary>
   public class DoubleParaxialRectangle
   {
      private double _left;

      private double _right;

      private double _top;

      private double _bottom;

      /// <summary>
      /// Initializes a new instance of the DoubleParaxialRectangle class.
      /// </summary>
      /// <param name="left">The x-coordinate of the left boundary of the rectangle</param>
      /// <param name="right">The x-coordinate of the right boundary of the rectangle</param>
      /// <param name="top">The y-coordinate of the top boundary of the rectangle</param>
      /// <param name="bottom">The y-coordinate of the bottom boundary of the rectangle</param>
      public DoubleParaxialRectangle(double left, double right, double top, double bottom)
      {
         _left = left;
         _right = right;
         _top = top;
         _bottom = bottom;
      }

      public double Left
      {
         get { return _left; }
      }

      public double Right
      {
         get { return _right; }
      }

      public double Top
      {
         get { return _top; }
      }

      public double Bottom
      {
         get { return _bottom; }
      }

      public DoubleVector2D TopLeft
      {
         get { return new DoubleVector2D(_left, _top); }
      }

      public DoubleVector2D TopRight
      {
         get { return new DoubleVector2D(_right, _top); }
      }

      public DoubleVector2D BottomLeft
      {
         get { return new DoubleVector2D(_left, _bottom); }
      }

      public DoubleVector2D BottomRight
      {
         get { return new DoubleVector2D(_right, _bottom); }
      }

      /// <summary>
      /// Checks whether the given point is within the boundaries of this rectangle (with tolerance).
      /// The result is true only for strict interior points; 'boundary' is true for a point on an edge.
      /// </summary>
      public bool Encloses(DoubleVector2D P, out bool boundary)
      {
         boundary = false;
         if (Constants.IsLessWithTolerance(P.X, _left) || Constants.IsGreaterWithTolerance(P.X, _right)
            || Constants.IsLessWithTolerance(P.Y, _top) || Constants.IsGreaterWithTolerance(P.Y, _bottom))
         {
            return false;
         }

         boundary = Constants.IsEqualWithTolerance(P.X, _left) || Constants.IsEqualWithTolerance(P.X, _right)
            || Constants.IsEqualWithTolerance(P.Y, _top) || Constants.IsEqualWithTolerance(P.Y, _bottom);
         return !boundary;
      }

      /// <summary>
      /// Decides whether 'this' and 'other' intersect; intersectionDimension is 2 for an area,
      /// 1 for a line, 0 for a point and -1 if there is no intersection.
      /// </summary>
      public bool Intersects(DoubleParaxialRectangle other, out short intersectionDimension)
      {
         short horizontal = OverlapDimension(System.Math.Max(_left, other._left), System.Math.Min(_right, other._right));
         short vertical = OverlapDimension(System.Math.Max(_top, other._top), System.Math.Min(_bottom, other._bottom));
         intersectionDimension = (horizontal < 0 || vertical < 0) ? (short)-1 : (short)(horizontal + vertical);
         return intersectionDimension >= 0;
      }

      private static short OverlapDimension(double from, double to)
      {
         if (Constants.IsEqualWithTolerance(from, to))
         {
            return 0;
         }

         return (short)(from < to ? 1 : -1);
      }

      /// <summary>
      /// This method calculates the position of this paraxial rectangle relative to the other one.
      /// </summary>
      public RelativePosition GetRelativePosition(DoubleParaxialRectangle other, out PositionInformation info)
      {
         DoubleParallelogram thisPara = this;
         return thisPara.GetRelativePosition(other, out info);
      }
   }
}
