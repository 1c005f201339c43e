namespace EvroLia.Geometry
{
   /// <summary>
   /// Enumerator for relative position of a geometric object relative to another one
   /// </summary>
   public enum RelativePosition
   {
      /// <summary>
      /// The relative position object could not be determined
      /// </summary>
      Unknown = 0,

      /// <summary>
      /// Relative position = object 1 - object 2  are disjoint
      /// </summary>
      Disjoint = 1,

      /// <summary>
      /// Relative position = object 1 and object 2 are identical
      /// </summary>
      Identical = 2,

      /// <summary>
      /// Relative position = object 2 lies within the area of object 1
      /// </summary>
      OtherInThis = 3,

      /// <summary>
      /// Relative position = object 1 and object 2 overlap partially
      /// </summary>
      PartialOverlap = 4,

      /// <summary>
      /// Relative position = object 1 lies within the area of object 2
      /// </summary>
      ThisInOther = 5,

      /// <summary>
      /// Relative position = object 1 and object 2 are touching
      /// </summary>
      Touching = 6
   }

   /// <summary>
   /// The common base of all geometries, whatever their number type.
   /// </summary>
   public interface IGeometry
   {
   }

   /// <summary>
   /// The IGeometry interface.
   /// </summary>
   /// <typeparam name="TNumberType">The number type (int or double).</typeparam>
   /// <typeparam name="TPointType">The vector type (IntVectro2D or DoubleVector2D).</typeparam>
   public interface IGeometry<TNumberType, TPointType> : IGeometry
   {
      /// <summary>
      /// Gets the x-coordinate of the left edge
      /// </summary>
      TNumberType Left { get; }

      /// <summary>
      /// Gets the x-coordinate of the right edge
      /// </summary>
      TNumberType Right { get; }

      /// <summary>
      /// Gets the y-coordinate of the upper edge
      /// </summary>
      TNumberType Top { get; }

      /// <summary>
      /// Gets the y-coordinate of the lower edge
      /// </summary>
      TNumberType Bottom { get; }

      /// <summary>
      /// Gets the TopLeft point
      /// </summary>
      TPointType TopLeft { get; }

      /// <summary>
      /// Gets the TopRight point
      /// </summary>
      TPointType TopRight { get; }

      /// <summary>
      /// Gets the BottomLeft point
      /// </summary>
      TPointType BottomLeft { get; }

      /// <summary>
      /// Gets the BottomRight point
      /// </summary>
      TPointType BottomRight { get; }

      /// <summary>
      /// Gets a point with double coordinates that lies in the center of the paraxial rentangle
      /// </summary>
      DoubleVector2D Center { get; }

      /// <summary>
      /// Gets the Origin point
      /// </summary>
      TPointType Origin { get; }

      /// <summary>
      /// Gets the number of corners of the paraxial rentangle
      /// </summary>
      int NumberOfCorners { get; }

      /// <summary>
      /// Checks whether the given point P is located within the boundaries of this geometric
      /// object. 'boundary' is true, if it is located on the boundary of the object.
      /// </summary>
      /// <param name="P">the given point</param>
      /// <param name="boundary">'true' if P is located on an edge</param>
      /// <returns>Returns true, if the point is located within the boundaries of this object.</returns>
      bool Encloses(TPointType P, out bool boundary);

      /// <summary>
      /// This method calculates the position of this object relative to the other one with double values
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this geometric object to the other one.</returns>
      RelativePosition GetRelativePosition(DoubleParaxialRectangle other, out PositionInformation info);

      /// <summary>
      /// This method calculates the position of this object relative to the other one with integer values
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this geometric object to the other one.</returns>
      RelativePosition GetRelativePosition(IntParaxialRectangle other, out PositionInformation info);

      /// <summary>
      /// This method calculates the position of this object relative to the other one with double values
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this geometric object to the other one.</returns>
      RelativePosition GetRelativePosition(DoubleParallelogram other, out PositionInformation info);

      /// <summary>
      /// This method calculates the position of this object relative to the other one with integer values
      /// </summary>
      /// <param name="other">the other one</param>
      /// <param name="info">an output parameter containing more information about the relative position</param>
      /// <returns>Returns the relative position of this geometric object to the other one.</returns>
      RelativePosition GetRelativePosition(IntParallelogram other, out PositionInformation info);
   }
}
