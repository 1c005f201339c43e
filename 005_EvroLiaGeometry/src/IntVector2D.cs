namespace EvroLia.Geometry
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// This class represents a vector with integer values: the int twin of DoubleVector2D.
  /// </summary>
  public struct IntVector2D
  {
    private int _x;

    private int _y;

    /// <summary>
    /// Default constructor. It creates a vector with the x coordinate x and the
    /// y coordinate y.
    /// </summary>
    public IntVector2D(int x, int y)
    {
      _x = x;
      _y = y;
    }

    /// <summary>
    /// Value of the x component.
    /// </summary>
    public int X
    {
      get { return _x; }
    }

    /// <summary>
    /// Value of the y component.
    /// </summary>
    public int Y
    {
      get { return _y; }
    }

    public static IntVector2D operator +(IntVector2D v1, IntVector2D v2)
    {
      return new IntVector2D(v1._x + v2._x, v1._y + v2._y);
    }

    public static IntVector2D operator -(IntVector2D v1, IntVector2D v2)
    {
      return new IntVector2D(v1._x - v2._x, v1._y - v2._y);
    }

    public static IntVector2D operator -(IntVector2D v)
    {
      return new IntVector2D(-v._x, -v._y);
    }

    /// <summary>
    /// Scalar (dot) product.
    /// </summary>
    public static int operator *(IntVector2D v1, IntVector2D v2)
    {
      return v1._x * v2._x + v1._y * v2._y;
    }

    /// <summary>
    /// Cross product v1.X*v2.Y - v1.Y*v2.X.
    /// </summary>
    public static int operator %(IntVector2D v1, IntVector2D v2)
    {
      return v1._x * v2._y - v1._y * v2._x;
    }

    public static DoubleVector2D operator *(double a, IntVector2D v)
    {
      return new DoubleVector2D(a * v._x, a * v._y);
    }

    public static bool operator ==(IntVector2D v, IntVector2D w)
    {
      return v._x == w._x && v._y == w._y;
    }

    public static bool operator !=(IntVector2D v, IntVector2D w)
    {
      return !(v == w);
    }

    public override bool Equals(object obj)
    {
      return obj is IntVector2D && this == (IntVector2D)obj;
    }

    public override int GetHashCode()
    {
      return _x ^ (_y << 16) ^ (_y >> 16);
    }

    /// <summary>
    /// Every int vector is a double vector.
    /// </summary>
    public static implicit operator DoubleVector2D(IntVector2D v)
    {
      return new DoubleVector2D(v._x, v._y);
    }

    /// <summary>
    /// Rounds each component to the nearest int (halves away from zero).
    /// </summary>
    public static explicit operator IntVector2D(DoubleVector2D v)
    {
      return new IntVector2D(ConvertDoubleToInt(v.X), ConvertDoubleToInt(v.Y));
    }

    /// <summary>
    /// Rounds a double to the nearest int, halves away from zero.
    /// </summary>
    public static int ConvertDoubleToInt(double x)
    {
      return Constants.DoubleToInt(x);
    }

    public double l2_Norm()
    {
      return Math.Sqrt((double)_x * _x + (double)_y * _y);
    }

    public double Norm()
    {
      return l2_Norm();
    }

    /// <summary>
    /// The relative distance of the vector to the line a + r*u (see DoubleVector2D).
    /// </summary>
    public double GetRelativeDistanceFromLine(IntVector2D a, IntVector2D u)
    {
      return ((DoubleVector2D)this).GetRelativeDistanceFromLine(a, u);
    }

    /// <summary>
    /// The absolute (signed) distance of the vector to the line a + r*u (see DoubleVector2D).
    /// </summary>
    public double GetAbsoluteDistanceFromLine(IntVector2D a, IntVector2D u)
    {
      return ((DoubleVector2D)this).GetAbsoluteDistanceFromLine(a, u);
    }

    public static bool AreParallel(IntVector2D v, IntVector2D w)
    {
      return v % w == 0;
    }

    public static bool ArePerpendicular(IntVector2D v, IntVector2D w)
    {
      return v * w == 0;
    }

    /// <summary>
    /// Linear regression of int points, horizontally (y = start + slope*x) or vertically
    /// (x = start + slope*y). When more than half of the points lie on flat steps
    /// (slope0Count, counted in points), the line is taken as flat through the mean.
    /// </summary>
    public static void LinearRegression(int slope0Count, List<IntVector2D> points, out double start, out double slope, bool horizontally)
    {
      if (points.Count > 0 && 2 * slope0Count > points.Count)
      {
        slope = 0;
        start = 0;
        foreach (IntVector2D p in points)
        {
          start += horizontally ? p._y : p._x;
        }
        start /= points.Count;
      }
      else
      {
        DoubleVector2D.LinearRegression(points.ConvertAll(p => (DoubleVector2D)p), out start, out slope, horizontally);
      }
    }
  }
}
