namespace EvroLia.Geometry
{
   using System;

   /// <summary>
   /// Constant values used in mathematical description of geometric objects
   /// </summary>
   public static class Constants
   {
      /// <summary>
      /// Number of valid digits of mathematical constants
      /// </summary>
      public const int ValidDigits = 10;

      /// <summary>
      /// Distance to indicate a non existing overlap between objects
      /// </summary>
      public const double NoIntersection = -100000;

      /// <summary>
      /// A mathematical description of an unknown distance between objects
      /// </summary>
      public const double UnknownDistance = -10000;

      /// <summary>
      /// Size, that is absolut relevant static constant preventing from cancellation effects
      /// </summary>
      public const double MinimalRelevantSize = 0.00000000001;

      /// <summary>
      /// Square root of 2
      /// </summary>
      public const double Sqrt2 = 1.4142135623730951;

      /// <summary>
      /// Cosine of 45 degree
      /// </summary>
      public const double Cos45 = 0.70710678118654757273731092936941;

      /// <summary>
      /// A equality test up to small error e, MinimalRelevantSize
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <returns>Returns true if A equals B else false</returns>
      public static bool IsEqualWithTolerance(double a, double b)
      {
         // The default tolerance is MinimalRelevantSize, which is 1e-11.
         return IsEqualWithTolerance(a, b, MinimalRelevantSize);
      }

      /// <summary>
      /// A equality test up to small error e, given as input parameter
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <param name="tolerance">tolerance</param>
      /// <returns>Returns true if A equals B else false</returns>
      public static bool IsEqualWithTolerance(double a, double b, double tolerance)
      {
         bool r = false;

         // The bounds are strict, so a difference of exactly the tolerance does not count as
         // equal. For example, with a tolerance of 0.1, the values 1.0 and 1.1 are not equal.
         if ((a > (b - tolerance)) && (a < (b + tolerance)))
         {
            r = true;
         }

         return r;
      }

      /// <summary>
      /// A is greater than B up to small error e, MinimalRelevantSize
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <returns>Returns true if A is greater than B else false</returns>
      public static bool IsGreaterWithTolerance(double a, double b)
      {
         return IsGreaterWithTolerance(a, b, MinimalRelevantSize);
      }

      /// <summary>
      /// A greater than B test up to small error e, given as input parameter
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <param name="tolerance">tolerance</param>
      /// <returns>Returns true if A is greater than B else false</returns>
      public static bool IsGreaterWithTolerance(double a, double b, double tolerance)
      {
         bool r = false;

         // A must exceed B by more than the tolerance. Values that lie within the tolerance count
         // as not greater.
         if (a > (b + tolerance))
         {
            r = true;
         }

         return r;
      }

      /// <summary>
      /// A is greater than or equal to B up to small error e, MinimalRelevantSize
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <returns>Returns true if A is greater than or equal to B else false</returns>
      public static bool IsGreaterEqualWithTolerance(double a, double b)
      {
         return IsGreaterEqualWithTolerance(a, b, MinimalRelevantSize);
      }

      /// <summary>
      ///   A greater than or equal to B test up to small error e, given as input parameter
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <param name="tolerance">tolerance</param>
      /// <returns>Returns true if A is greater than or equal to B else false</returns>
      public static bool IsGreaterEqualWithTolerance(double a, double b, double tolerance)
      {
         bool r = false;

         // A value that is less than B but still within the tolerance counts as greater or equal.
         if (a > (b - tolerance))
         {
            r = true;
         }

         return r;
      }

      /// <summary>
      /// A is less than B up to small error e, MinimalRelevantSize
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <returns>Returns true if A is less than B else false</returns>
      public static bool IsLessWithTolerance(double a, double b)
      {
         return IsLessWithTolerance(a, b, MinimalRelevantSize);
      }

      /// <summary>
      /// A less than B test up to small error e, given as input parameter
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <param name="tolerance">tolerance</param>
      /// <returns>Returns true if A is less than B else false</returns>
      public static bool IsLessWithTolerance(double a, double b, double tolerance)
      {
         bool r = false;

         // A must be below B by more than the tolerance, the mirror image of
         // IsGreaterWithTolerance.
         if (a < (b - tolerance))
         {
            r = true;
         }

         return r;
      }

      /// <summary>
      /// A is less than or equal to B up to small error e, MinimalRelevantSize
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <returns>Returns true if A is less than or equal to B else false</returns>
      public static bool IsLessEqualWithTolerance(double a, double b)
      {
         return IsLessEqualWithTolerance(a, b, MinimalRelevantSize);
      }

      /// <summary>
      /// A less or equal than B test up to small error e, given as input parameter
      /// </summary>
      /// <param name="a">value A</param>
      /// <param name="b">value B</param>
      /// <param name="tolerance">tolerance</param>
      /// <returns>Returns true if A is less or equal than B else false</returns>
      public static bool IsLessEqualWithTolerance(double a, double b, double tolerance)
      {
         bool r = false;

         // A value that is greater than B but still within the tolerance counts as less or equal.
         if (a < (b + tolerance))
         {
            r = true;
         }

         return r;
      }

      #region Transformations from one unit to another unit

      #region Transformations from inch to SI and point

      /// <summary>
      /// Transformation of point to inch
      /// </summary>
      private const double PointToInch = 1.0 / 72;

      /// <summary>
      /// Transformation of inch to point
      /// </summary>
      private const double InchToPoint = 72;

      /// <summary>
      /// Transformation of an inch value to mm
      /// </summary>
      private const double mmPerInch = 25.4;

      /// <summary>
      /// Transformation of an inch value to mm
      /// </summary>
      /// <param name="inchSize">inch size to be transformed</param>
      /// <returns>Returns an mm size</returns>
      public static double TransformInchToMm(double inchSize)
      {
         // For example, 2 inches gives 2 × 25.4, which is 50.8 mm.
         return mmPerInch * inchSize;
      }

      #endregion

      #region Transformations from pixel to inch, mm, point

      /// <summary>
      /// Linear transformation of a pixel value to an inch value
      /// </summary>
      /// <param name="pixelSize">pixel size to be transformed</param>
      /// <param name="resolution">The pixel resolution</param>
      /// <returns>Returns an inch size</returns>
      public static double TransformPixelToInch(double pixelSize, int resolution)
      {
         // The resolution is in pixels per inch. For example, 300 pixels at 150 gives 2 inches.
         // The int divisor is promoted to double, so a zero resolution yields infinity or NaN
         // instead of throwing.
         return pixelSize / resolution;
      }

      /// <summary>
      /// Linear transformation of a pixel value to an mm value
      /// </summary>
      /// <param name="pixelSize">pixel size to be transformed</param>
      /// <param name="resolution">The pixel resolution</param>
      /// <returns>Returns an mm size</returns>
      public static double TransformPixelToMm(double pixelSize, int resolution)
      {
         // For example, 150 pixels at 300 gives 0.5 inches, which is 12.7 mm.
         return TransformInchToMm(pixelSize / resolution);
      }

      /// <summary>
      /// Linear transformation of a pixel value to points
      /// </summary>
      /// <param name="pixelSize">pixel size to be transformed</param>
      /// <param name="resolution">The pixel resolution</param>
      /// <returns>Returns a point size</returns>
      public static double TransformPixelToPoint(double pixelSize, int resolution)
      {
         // For example, 96 pixels at 96 gives 1 inch, which is 72 points.
         return TransformPixelToInch(pixelSize, resolution) * InchToPoint;
      }

      #endregion
      #endregion

      /// <summary>
      /// Small value that is used to evaluate the cosinus of an angle, in order to find out, if a line is vertical or not
      /// </summary>
      public const double SmallAngleCosinus = 0.999848;

      /// <summary>
      /// Converts a double value to the nearest integer value
      /// </summary>
      /// <param name="x">the number that is converted to an integer value.</param>
      /// <returns>the nearest integer value for x</returns>
      public static int DoubleToInt(double x)
      {
         // Halves are rounded away from zero, because the cast truncates toward zero. For example,
         // 2.5 gives 3 and -2.5 gives -3. Values outside the int range overflow the cast.
         if (x < 0)
         {
            return (Int32)(x - 0.5);
         }

         return (Int32)(x + 0.5);
      }
   }
}
