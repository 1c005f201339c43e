namespace EvroLia.Geometry
{
  using System;
  using System.Collections.Generic;
  using EvroLia.Serialization;

  /// <summary>
  /// This class represents a vector with double values.
  /// <list type="bullet">
  /// Conventions:
  /// <item><description>Time complexity noted in square brackets behind short inline descriptions.</description></item>
  /// </list>
  /// </summary>
  [XmlSerializable("DoubleVector2D")]
  public struct DoubleVector2D
  {

    /// <summary>
    /// Value of the x component.
    /// </summary>
    private double _x;

    /// <summary>
    /// Value of the y component.
    /// </summary>
    private double _y;



    // Constructors ---------------------
    #region Constructors
    /// <summary>
    /// Default constructor. It creates a vector with the x coordinate x and the
    /// y coordinate y.<p/>
    /// <em>Example: <code>DoubleVector2D v = new DoubleVector2D(2, 3);</code></em>
    /// </summary>
    /// <param name="x">the x-coordinate.</param>
    /// <param name="y">the y-coordinate.</param>
    public DoubleVector2D(double x, double y)
    {
      _x = x;
      _y = y;
    }

    /// <summary>
    /// Create a vector as a copy of the other vector. No memory allocated.
    /// </summary>
    /// <param name="other">The vector to copy from</param>
    public DoubleVector2D(DoubleVector2D other)
      :
        this(other._x, other._y)
    {
    }
    // end of Constructors
    #endregion



    #region Getters

    /// <summary>
    /// Getter for the x-coordinate.<p/>
    /// <em>Example: <code>v.X;</code></em>
    /// </summary>
    /// <returns>the current value of x</returns>
    public double X
    {
      get { return _x; }
    }

    /// <summary>
    /// Getter for the y-coordinate.<p/>
    /// <em>Example: <code>v.Y;</code></em>
    /// </summary>
    /// <returns>the current value of y</returns>
    public double Y
    {
      get { return _y; }
    }
    // end of Getters
    #endregion



    // Operations -----------------------
    #region Operations

    #region Non static operations

    /// <summary>
    /// Indicates whether this vector is a null vector.
    /// </summary>
    /// <returns>true if the vector is a null vector, false otherwise.</returns>
    public bool IsNullVector()
    {
      bool result = false;
      // Each component is tested against zero on its own with the tolerance, so very short vectors
      // also count as null. IsOrigin gives the same answer.
      if (Constants.IsEqualWithTolerance(_x, 0.0) &&
        Constants.IsEqualWithTolerance(_y, 0.0))
      {
        result = true;
      }
      return result;
    }

    /// <summary>
    /// Indicates whether this vector is an origin.
    /// </summary>
    /// <returns>true if the vector is an origin, false otherwise.</returns>
    public bool IsOrigin()
    {
      return IsNullVector();
    }

    /// <summary>
    /// Left to right comparator (x-axis comparison). Time complexity: [c]
    /// Indicates whether this vector is 
    /// located left of the other vector.
    /// </summary>
    /// <param name="other">The other vector to compare to.</param>
    /// <returns>True if the vector is located left of the other vector.</returns>
    public bool IsLeftOf(DoubleVector2D other)
    {
      // Only the x components are compared; y plays no part.
      if (Constants.IsLessWithTolerance(_x, other._x))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Right to left comparator (x-axis comparison). Time complexity: [c]
    /// Indicates whether this vector is 
    /// located right of the other vector.
    /// </summary>
    /// <param name="other">The other vector to compare to.</param>
    /// <returns>
    /// True if the vector is located right of the other vector, 
    /// False otherwise.
    /// </returns>
    public bool IsRightOf(DoubleVector2D other)
    {
      if (Constants.IsGreaterWithTolerance(_x, other._x))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Bottom to top comparator (y-axis comparison). Time complexity: [c]
    /// Indicates whether this vector is 
    /// located above the other vector.
    /// </summary>
    /// <param name="other">The other vector to compare to.</param>
    /// <returns>
    /// True if the vector is located above the other vector, 
    /// False otherwise.
    /// </returns>
    public bool IsAbove(DoubleVector2D other)
    {
      // A smaller y counts as above here, and IsBelow is the mirror case.
      if (Constants.IsLessWithTolerance(_y, other._y))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Top to bottom comparator (y-axis comparison). Time complexity: [c]
    /// Indicates whether this vector is 
    /// located bottom of the other vector.
    /// </summary>
    /// <param name="other">The other vector to compare to.</param>
    /// <returns>
    /// True if the vector is located bottom of the other vector, 
    /// False otherwise.
    /// </returns>
    public bool IsBelow(DoubleVector2D other)
    {
      if (Constants.IsGreaterWithTolerance(_y, other._y))
      {
        return true;
      }
      return false;
    }
    // end of Non static operations
    #endregion

    #region Static operations
    /// <summary>
    /// Component-wise addition statically. Time complexity: [c]<p/>
    /// <em>Example: <code>DoubleVector2D v = DoubleVector2D.Add(v1, v2);</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D Add(DoubleVector2D v1, DoubleVector2D v2)
    {
      // A struct local may be returned once every field is assigned, so no constructor call is
      // needed here.
      DoubleVector2D result;

      result._x = v1._x + v2._x;
      result._y = v1._y + v2._y;
      return result;
    }

    public static DoubleVector2D Sum(ICollection<DoubleVector2D> vectors)
    {
      // An empty collection gives (0, 0).
      DoubleVector2D sum = new DoubleVector2D(0, 0);
      foreach (DoubleVector2D v in vectors)
      {
        sum += v;
      }
      return sum;
    }

    /// <summary>
    ///  Component-wise subtraction statically. Time complexity: [c]<p/>
    /// <em>Example: <code>DoubleVector2D v = DoubleVector2D.Subtract(v1, v2);</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D Subtract(DoubleVector2D v1, DoubleVector2D v2)
    {
      DoubleVector2D result;

      result._x = v1._x - v2._x;
      result._y = v1._y - v2._y;
      return result;
    }

    /// <summary>
    /// Component-wise multiplication of a vector with a scalar. Time complexity: [c]<p/>
    /// <em>Example: <code>DoubleVector2D v = DoubleVector2D.MultiplyWithScalar(c, v1);</code></em>
    /// </summary>
    /// <param name="a">the scalar</param>
    /// <param name="v">the vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D MultiplyWithScalar(double a, DoubleVector2D v)
    {
      DoubleVector2D result;

      result._x = a * v._x;
      result._y = a * v._y;
      return result;
    }

    /// <summary>
    /// Scalar multiplication of this vector v1 with another one v2.<p/>
    /// <em>Example: <code>double f = DoubleVector2D.ScalarMultiply(v1, v2);</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a scalar value <code>v1_x*v2_x + v1_y*v2_y</code></returns>
    public static double ScalarMultiply(DoubleVector2D v1, DoubleVector2D v2)
    {
      double result = v1._x * v2._x + v1._y * v2._y;
      return result;
    }

    /// <summary>
    /// Multiplication of this vector v1 with another one v2 considering the angle between them.<p/>
    /// The result equals |v1|*|v2|*sin(v1,v2)<p/>
    /// <em>Example: <code>double f = DoubleVector2D.CrossMultiply(v1, v2);</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a scalar value <code>v1_x*v2_y - v1_y*v2_x</code></returns>
    public static double CrossMultiply(DoubleVector2D v1, DoubleVector2D v2)
    {
      // Positive when v2 lies counter-clockwise of v1 in an x-right, y-up frame: (1, 0) % (0, 1) =
      // 1, and swapping the arguments gives -1.
      double result = v1._x * v2._y - v1._y * v2._x;
      return result;
    }

    /// <summary>
    /// Returns the negate vector of this vector v.<p/>
    /// <em>Example: <code>DoubleVector2D negateV = DoubleVector2D.Negate(v)</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>the negated vector</returns>
    public static DoubleVector2D Negate(DoubleVector2D v)
    {
      DoubleVector2D negV;
      negV._x = -v._x;
      negV._y = -v._y;
      return negV;
    }

    /// <summary>
    /// Returns a vector with all values of this vector negated.<p/>
    /// <em>Example: <code>DoubleVector2D negateV = v.Negate();</code></em>
    /// </summary>
    /// <returns>the negated vector</returns>
    public DoubleVector2D Negate()
    {
      DoubleVector2D negV;
      negV._x = -this._x;
      negV._y = -this._y;
      return negV;
    }

    /// <summary>
    /// Returns a perpendicular vector to this vector v.<p/>
    /// <em>Example: <code>DoubleVector2D vPer = DoubleVector2D.Perpendicular(v);</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D Perpendicular(DoubleVector2D v)
    {
      DoubleVector2D perpV;
      // Rotates by a quarter turn: (1, 0) becomes (0, 1). For any v, CrossMultiply(v, ~v) = x² +
      // y², which is never negative.
      perpV._x = -v._y;
      perpV._y = v._x;
      return perpV;
    }

    /// <summary>
    /// Returns a perpendicular vector to this vector.<p/>
    /// <em>Example: <code>DoubleVector2D vPer = v.Perpendicular();</code></em>
    /// </summary>
    /// <returns>a vector</returns>
    public DoubleVector2D Perpendicular()
    {
      DoubleVector2D perpV;
      perpV._x = -this._y;
      perpV._y = this._x;
      return perpV;
    }

    /// <summary>
    /// Checks whether two vectors are perpendicular to another.<p/>
    /// <em>Example: <code>bool isPerpendicular = DoubleVector2D.ArePerpendicular(v, w);</code></em>
    /// </summary>
    /// <param name="v">the first vector</param>
    /// <param name="w">the second vector</param>
    /// <returns>true if the the vectors are perpendicular, false otherwise</returns>
    public static bool ArePerpendicular(DoubleVector2D v, DoubleVector2D w)
    {
      bool perpendicular = false;

      double scalarMult = DoubleVector2D.ScalarMultiply(v, w);
      // The tolerance applies to the raw dot product, not to the angle. The answer thus depends on
      // the vectors' lengths as well as their directions, and the same holds for AreParallel.
      if (Constants.IsEqualWithTolerance(scalarMult, 0))
      {
        perpendicular = true;
      }
      return perpendicular;
    }

    /// <summary>
    /// Checks whether two vectors are parallel to another.<p/>
    /// <em>Example: <code>bool isParallel = DoubleVector2D.AreParallel(v, w);</code></em>
    /// </summary>
    /// <param name="v">the first vector</param>
    /// <param name="w">the second vector</param>
    /// <returns>[c] true if the the vectors are parallel, false otherwise</returns>
    public static bool AreParallel(DoubleVector2D v, DoubleVector2D w)
    {
      bool parallel = false;

      double cross = DoubleVector2D.CrossMultiply(v, w);
      if (Constants.IsEqualWithTolerance(cross, 0))
      {
        parallel = true;
      }
      return parallel;
    }

    /// <summary>
    /// Checks whether two vectors are equal to another.<p/>
    /// <em>Example: <code>bool areEqual = DoubleVector2D.Equals(v, w);</code></em>
    /// </summary>
    /// <param name="v">first vector</param>
    /// <param name="w">second vector</param>
    /// <returns>true if vector equals, false if not</returns>
    public static bool Equals(DoubleVector2D v, DoubleVector2D w)
    {
      bool equals = true;
      // Each component is compared with the tolerance, so == is not transitive: a may equal b and
      // b equal c while a differs from c.
      if (!(Constants.IsEqualWithTolerance(v._x, w._x)) || !(Constants.IsEqualWithTolerance(v._y, w._y)))
      {
        equals = false;
      }
      return equals;
    }

    public override bool Equals(object obj)
    {
      bool result = true;
      // Only a boxed DoubleVector2D can compare equal. Any other type, including a boxed
      // IntVector2D, yields false.
      if (obj == null || GetType() != obj.GetType())
      {
        result = false;
      }
      else
      {
        DoubleVector2D other = (DoubleVector2D)obj;
        result = this.Equals(other);
      }
      return result;
    }

    /// <summary>
    /// Checks whether two vectors are equal to another.<p/>
    /// <em>Example: <code>bool areEqual = v.Equals(w);</code></em>
    /// </summary>
    /// <param name="w">compared vector</param>
    /// <returns>true if this vector equals the given vector, false if otherwise</returns>
    public bool Equals(DoubleVector2D w)
    {
      return Equals(this, w);
    }

    /// <summary>
    /// Checks whether two vectors are equal to another.<p/>
    /// <em>Example: <code>bool areEqual = v.Equals(w);</code></em>
    /// </summary>
    /// <param name="w">compared vector</param>
    /// <returns>true if this vector equals the given vector, false if otherwise</returns>
    public bool Equals(IntVector2D w)
    {
      // Converts with the IntVector2D conversion and then applies the same per-component tolerance
      // comparison.
      DoubleVector2D v = (DoubleVector2D)w;
      return Equals(this, v);
    }

    /// <summary>
    /// Checks whether two vectors are unequal to another.<p/>
    /// <em>Example: <code>bool areUnequal = DoubleVector2D.DoesNotEqual(v, w);</code></em>
    /// </summary>
    /// <param name="v">first vector</param>
    /// <param name="w">second vector</param>
    /// <returns>true if vectors are unequal, false if not</returns>
    public static bool DoesNotEqual(DoubleVector2D v, DoubleVector2D w)
    {
      bool doesNotEqual = false;
      if (!Constants.IsEqualWithTolerance(v._x, w._x) || !Constants.IsEqualWithTolerance(v._y, w._y))
      {
        doesNotEqual = true;
      }
      return doesNotEqual;
    }

    /// <summary>
    /// Checks whether two vectors are unequal to another.<p/>
    /// <em>Example: <code>bool areUnequal = v.DoesNotEqual(w);</code></em>
    /// </summary>
    /// <param name="w">compared vector</param>
    /// <returns>true if this vector does not equal the given vector, false otherwise</returns>
    public bool DoesNotEqual(DoubleVector2D w)
    {
      return DoesNotEqual(this, w);
    }

    /// <summary>
    /// Checks whether two vectors are unequal to another.<p/>
    /// <em>Example: <code>bool areUnequal = v.DoesNotEqual(w);</code></em>
    /// </summary>
    /// <param name="w">compared vector</param>
    /// <returns>true if this vector does not equal the given vector, false otherwise</returns>
    public bool DoesNotEqual(IntVector2D w)
    {
      DoubleVector2D v = (DoubleVector2D)w;
      return DoesNotEqual(this, v);
    }

    public override int GetHashCode()
    {
      // Equality allows a tolerance, so vectors that compare equal can differ in their bits. All
      // vectors therefore share one hash code.
      return 0;
    }

    /// <summary>
    /// Calculates the l1_Norm of the vector v.<p/>
    /// <em>Example: <code>double d = DoubleVector2D.l1_Norm(v);</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>the l1_Norm</returns>
    public static double l1_Norm(DoubleVector2D v)
    {
      // Absolute values of the components: (3, -4) gives 3 + 4 = 7.
      double x = v._x > 0 ? v._x : -v._x;
      double y = v._y > 0 ? v._y : -v._y;

      double result = x + y;
      return result;
    }

    /// <summary>
    /// Calculates the l1_Norm of the vector.<p/>
    /// <em>Example: <code>double d = v.l1_Norm();</code></em>
    /// </summary>
    /// <returns>the l1_Norm</returns>
    public double l1_Norm()
    {
      double x = _x > 0 ? _x : -_x;
      double y = _y > 0 ? _y : -_y;

      double result = x + y;
      return result;
    }

    /// <summary>
    /// Calculates the l2_Norm of the vector v.<p/>
    /// <em>Example: <code>double d = DoubleVector2D.l2_Norm(v);</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>the l2_Norm</returns>
    public static double l2_Norm(DoubleVector2D v)
    {
      // For (3, 4) the result is 5.
      double result = Math.Sqrt(v._x * v._x + v._y * v._y);
      return result;
    }

    /// <summary>
    /// Calculates the l2_Norm of the vector.<p/>
    /// <em>Example: <code>double d = v.l2_Norm();</code></em>
    /// </summary>
    /// <returns>the l2_Norm</returns>
    public double l2_Norm()
    {
      double result = Math.Sqrt(_x * _x + _y * _y);
      return result;
    }

    /// <summary>
    /// Calculates the Norm of the vector v.<p/>
    /// <em>Example: <code>double d = DoubleVector2D.Norm(v);</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>the norm</returns>
    public static double Norm(DoubleVector2D v)
    {
      return l2_Norm(v);
    }

    /// <summary>
    /// Calculates the Norm of the vector.<p/>
    /// <em>Example: <code>double d = v.Norm();</code></em>
    /// </summary>
    /// <returns>the norm</returns>
    public double Norm()
    {
      return this.l2_Norm();
    }

    /// <summary>
    /// Calculates the lInfinity_Norm of the vector v.<p/>
    /// <em>Example: <code>double d = DoubleVector2D.lInfinity_Norm(v);</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>the lInfinity_Norm</returns>
    public static double lInfinity_Norm(DoubleVector2D v)
    {
      double tempX = v._x > 0 ? v._x : -v._x;
      double tempY = v._y > 0 ? v._y : -v._y;

      // The larger absolute component: (3, -4) gives 4.
      double result = tempX > tempY ? tempX : tempY;
      return result;
    }

    /// <summary>
    /// Calculates the lInfinity_Norm of the vector.<p/>
    /// <em>Example: <code>double d = v.lInfinity_Norm();</code></em>
    /// </summary>
    /// <returns>the lInfinity_Norm</returns>
    public double lInfinity_Norm()
    {
      double tempX = _x > 0 ? _x : -_x;
      double tempY = _y > 0 ? _y : -_y;

      double result = tempX > tempY ? tempX : tempY;
      return result;
    }
    // end of Static operations
    #endregion

    #region Operators
    /// <summary>
    /// Component-wise adding.<p/>
    /// <em>Example: <code>DoubleVector2D v = v1 + v2;</code>returns vector</em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D operator +(DoubleVector2D v1, DoubleVector2D v2)
    {
      return DoubleVector2D.Add(v1, v2);
    }

    /// <summary>
    /// Component-wise subtracting.<p/>
    /// <em>Example: <code>DoubleVector2D v = v1 - v2;</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D operator -(DoubleVector2D v1, DoubleVector2D v2)
    {
      return DoubleVector2D.Subtract(v1, v2);
    }

    /// <summary>
    /// Multiplication of a vector with a scalar.<p/>
    /// <em>Example: <code>DoubleVector2D v = a * v1;</code></em>
    /// </summary>
    /// <param name="a">the scalar</param>
    /// <param name="v">the vector</param>
    /// <returns>a vector</returns>
    public static DoubleVector2D operator *(double a, DoubleVector2D v)
    {
      return DoubleVector2D.MultiplyWithScalar(a, v);
    }

    /// <summary>
    /// Scalar multiplication of this vector v1 with another one v2.<p/>
    /// <em>Example: <code>double f = v1 * v2;</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a scalar value</returns>
    public static double operator *(DoubleVector2D v1, DoubleVector2D v2)
    {
      return DoubleVector2D.ScalarMultiply(v1, v2);
    }

    /// <summary>
    /// Multiplication of this vector v1 with another one v2 considering the angle between them.<p/>
    /// The result equals |v1|*|v2|*sin(v1,v2)<p/>
    /// <em>Example: <code>double f = v1 % v2;</code></em>
    /// </summary>
    /// <param name="v1">the first vector</param>
    /// <param name="v2">the second vector</param>
    /// <returns>a scalar value</returns>
    public static double operator %(DoubleVector2D v1, DoubleVector2D v2)
    {
      return DoubleVector2D.CrossMultiply(v1, v2);
    }

    /// <summary>
    /// Negate the given vector.<p/>
    /// This the shorten version for this method:
    /// <c>DoubleVector2D t = DoubleVector2D.Negate(v);</c>
    /// Instead of the specified method, the operator notation "<c>-v</c>" can be used.<p/>
    /// <em>Example: <code>DoubleVector2D t = -v;</code></em>
    /// </summary>
    /// <param name="v">the given vector</param>
    /// <returns>the altered vector</returns>
    public static DoubleVector2D operator -(DoubleVector2D v)
    {
      return DoubleVector2D.Negate(v);
    }

    /// <summary>
    /// Perpendicular vector "to the left".<p/>
    /// This the shorten version for this method:
    /// <c>DoubleVector2D t = <code>DoubleVector2D.Perpendicular</code>(v);</c>
    /// Instead of the specified method, the operator notation "~v" can be used.<p/>
    /// <em>Example: <code>DoubleVector2D t = ~v;</code></em>
    /// </summary>
    /// <param name="v">the vector</param>
    /// <returns>a new vector</returns>
    public static DoubleVector2D operator ~(DoubleVector2D v)
    {
      return DoubleVector2D.Perpendicular(v);
    }

    /// <summary>
    /// Checks whether two vectors are equal.<p/>
    /// Instead of the specified method, the operator notation "v1 == v2" can be used.<p/>
    /// <em>Example: <code>bool areEqual = v == w;</code></em>
    /// </summary>
    /// <param name="v">first vector</param>
    /// <param name="w">second vector</param>
    /// <returns>true if equals, false otherwise</returns>
    public static bool operator ==(DoubleVector2D v, DoubleVector2D w)
    {
      return DoubleVector2D.Equals(v, w);
    }

    /// <summary>
    /// Checks whether two vectors are unequal.<p/>
    /// Instead of the specified method, the operator notation "v1 != v2" can be used.<p/>
    /// <em>Example: <code>bool areUnequal = v != w;</code></em>
    /// </summary>
    /// <param name="v">first vector</param>
    /// <param name="w">second vector</param>
    /// <returns>true if unequal, false otherwise</returns>
    public static bool operator !=(DoubleVector2D v, DoubleVector2D w)
    {
      return DoubleVector2D.DoesNotEqual(v, w);
    }
    // end of Operators
    #endregion

    #endregion



    /// <summary>
    /// This methods returns the relative distance of the vector to a line.
    /// The relative distance is r. 
    /// A line is defined as q(r) = a+r*u.
    /// </summary>
    /// <param name="a">The support vector of the line.</param>
    /// <param name="u">The directing vector of the line.</param>
    /// <returns>The relative distance to the given line.</returns>
    public double GetRelativeDistanceFromLine(DoubleVector2D a, DoubleVector2D u)
    {
      double r = 0;
      // A direction vector that is zero within tolerance would divide by zero, so a Hint is raised
      // instead.
      if (!Constants.IsEqualWithTolerance(u._x, 0.0) || !Constants.IsEqualWithTolerance(u._y, 0.0))
      {
        // Equal to CrossMultiply(u, a - this) / |u|². With a = (0, 0) and u = (1, 0), the point
        // (0, 2) gives -2 and (0, -2) gives 2, so points left of u come out negative. The result
        // is in units of |u|, not of length.
        r = (u._x * (a._y - this._y) + u._y * (this._x - a._x)) / (u._y * u._y + u._x * u._x);
      }
      else
      {
        throw new Messaging.Hint(Messaging.HintType.ParameterIllegalEquals);
      }
      return r;
    }

    /// <summary>
    /// This methods returns an absolute distance of the vector
    /// to a line.
    /// </summary>
    /// <param name="a">The support vector of the line.</param>
    /// <param name="u">The directing vector of the line.</param>
    /// <returns>The absolute distance to the given line.</returns>
    public double GetAbsoluteDistanceFromLine(DoubleVector2D a, DoubleVector2D u)
    {
      double r = GetRelativeDistanceFromLine(a, u);
      // Scaling by |u| turns r into a length but keeps its sign. With u = (2, 0) and the point (0,
      // 2), r is -1 and the result is -2.
      return r * u.Norm();
    }

    /// <summary>
    /// Determines the start of the sweepline with the given slope.
    /// </summary>
    /// <param name="P">The vectors the line with slope d should contain.</param>
    /// <param name="d">The slope of the line.</param>
    /// <param name="left">
    /// <value>True</value> if the line should be at the 
    /// left of all defining vector.
    /// <value>False</value>if the line should be at the right of all
    /// defining vectors.
    /// </param>
    /// <returns>An artificial vector that realizes a sweep line.</returns>
    public static DoubleVector2D GetSweepLineStart(List<DoubleVector2D> P, DoubleVector2D d, bool left)
    {
      // An empty list has no point to start from.
      if (P.Count < 1)
      {
        throw new ArgumentOutOfRangeException("Point set empty");
      }
      //Find first point on sweepline
      DoubleVector2D p = P[0];
      double distance;

      // The line is re-anchored whenever p changes, so each later point is measured against the
      // current extreme. The first pass, over P[0] itself, gives zero and changes nothing.
      foreach (DoubleVector2D v in P)
      {
        distance = v.GetRelativeDistanceFromLine(p, d);
        // A negative distance means left of d, so with left set p moves to points further left.
        // Points within tolerance of the current line keep the earlier candidate.
        if (left && Constants.IsLessWithTolerance(distance, 0))
        { //distance is negative and sweepline is left
          p = v;
        }
        else
        {
          if (!left && Constants.IsGreaterWithTolerance(distance, 0))
          { //distance is positive and sweepline is right of the vectors
            p = v;
          }
        }
      }

      // The result is always one of the input points, never a constructed one.
      return p;
    }

    /// <summary>
    /// Computes the intersection point of the line segments .
    /// </summary>
    /// <param name="a">Origin of the first segment.</param>
    /// <param name="b">Endpoint of the first segment.</param>
    /// <param name="c">Origin of the second segment.</param>
    /// <param name="d">Endpoint of the second segment.</param>
    /// <param name="lambda">The intersection point lambda.</param>
    /// <param name="mu">The intersection point mu.</param>
    /// <returns>False if the lines are parallel, true if there is an intersecion inside the segments.</returns>
    public static bool FindSegmentIntersectionPoint(DoubleVector2D a, DoubleVector2D b, DoubleVector2D c, DoubleVector2D d, out double lambda, out double mu)
    {
      bool result = false;

      // -100000 marks lambda and mu as not computed. Both keep this value when the segments are
      // parallel, and lambda keeps it when mu falls outside [0, 1].
      lambda = mu = -100000;
      DoubleVector2D w = b - a;
      DoubleVector2D u = d - c;

      // Check whether solutation is solveable
      double division = u._x * w._y - u._y * w._x;
      if (!Constants.IsEqualWithTolerance(division, 0))
      {
        //solvable because lines intersect
        if (!Constants.IsEqualWithTolerance(w._x, 0))
        { //not vertical
          // Equal to CrossMultiply(w, c - a). For a = (0, 0), b = (2, 2), c = (0, 2) and d = (2,
          // 0): w = (2, 2) and u = (2, -2), so the numerator is 4 and the denominator 8. That
          // gives mu = 0.5 and lambda = 0.5, meeting at (1, 1).
          double mu_nom = c._y * w._x - a._y * w._x - c._x * w._y + a._x * w._y;
          double mu_denom = u._x * w._y - u._y * w._x;
          mu = mu_nom / mu_denom;
          //Check intersection point on p-q
          if (Constants.IsGreaterEqualWithTolerance(mu, 0) && Constants.IsLessEqualWithTolerance(mu, 1))
          {
            // Solved from the x equation a.x + lambda*w.x = c.x + mu*u.x, which needs a non-zero
            // w.x. That is why the vertical case is handled separately.
            lambda = (c._x + mu * u._x - a._x) / w._x;
            if (Constants.IsGreaterEqualWithTolerance(lambda, 0) && Constants.IsLessEqualWithTolerance(lambda, 1))
            {
              result = true;
            }
          }
        }
        else
        { //vertical
          // With w.x near zero the first segment lies at x = a.x. mu is then taken from the x
          // equation alone and lambda from the y equation.
          mu = (a._x - c._x) / u._x;
          //Check intersection point on p-q
          if (Constants.IsGreaterEqualWithTolerance(mu, 0) && Constants.IsLessEqualWithTolerance(mu, 1))
          {
            lambda = (c._y + mu * u._y - a._y) / w._y;
            if (Constants.IsGreaterEqualWithTolerance(lambda, 0) && Constants.IsLessEqualWithTolerance(lambda, 1))
            {
              result = true;
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Computes the intersection point of the two lines described by a+lambda*v_a and b+mu*v_b.
    /// </summary>
    /// <param name="a">The support vector of line A.</param>
    /// <param name="v_a">The directing vector of line A.</param>
    /// <param name="b">The support vector of line B.</param>
    /// <param name="v_b">The directing vector of line B.</param>
    /// <param name="lambda">The value lambda.</param>
    /// <returns>false if the lines are parallel, true if there is an intersecion.</returns>
    public static bool FindLineIntersectionPoint(DoubleVector2D a, DoubleVector2D v_a, DoubleVector2D b, DoubleVector2D v_b, out double lambda)
    {
      bool result = false;

      double mu = lambda = -100000;

      // Same cross product as in FindSegmentIntersectionPoint. Near zero the lines are parallel or
      // a direction is zero, false is returned and lambda stays -100000.
      double division = v_b._x * v_a._y - v_b._y * v_a._x;
      if (!Constants.IsEqualWithTolerance(division, 0))
      {
        // Lines are unbounded, so every non-parallel pair intersects and no range check follows.
        // mu is only a step towards lambda and is not returned; the point is a + lambda*v_a.
        result = true;
        //solvable because lines intersect
        if (!Constants.IsEqualWithTolerance(v_a._x, 0))
        { //not vertical
          double mu_nom = b._y * v_a._x - a._y * v_a._x - b._x * v_a._y + a._x * v_a._y;
          double mu_denom = v_b._x * v_a._y - v_b._y * v_a._x;
          mu = mu_nom / mu_denom;
          lambda = (b._x + mu * v_b._x - a._x) / v_a._x;
        }
        else
        { //vertical
          mu = (a._x - b._x) / v_b._x;
          lambda = (b._y + mu * v_b._y - a._y) / v_a._y;
        }
      }

      return result;
    }

    /// <summary>
    /// Performs a linear regression of a set of points horizontally.
    /// </summary>
    /// <param name="points">The points to fit the line to.</param>
    /// <param name="start">The startvalue of the linear equation y = m*x+b.</param>
    /// <param name="slope">The slope m of the linear equation y = m*x+b.</param>
    public static void LinearRegression(List<DoubleVector2D> points, out double start, out double slope)
    {
      // Fits y as a function of x.
      LinearRegression(points, out start, out slope, true);
    }

    /// <summary>
    /// Peforms a linear regression of a set of points either horizonatlly or vertically.
    /// </summary>
    /// <param name="points">The points to fit the line to.</param>
    /// <param name="start">
    /// The startpoint of the line defined by the line equation y(x) = start+x*slope.
    /// </param>
    /// <param name="slope">
    /// The slope of the line defined by the line equation y(x) = start+x*slope.
    /// </param>
    /// <param name="horizontally">Set <value>true</value> if the line should be fit horizontally.</param>
    public static void LinearRegression(List<DoubleVector2D> points, out double start, out double slope, bool horizontally)
    {
      start = 0;
      slope = 0;

      int n = points.Count;
      // An empty list leaves start and slope at 0.
      if (n > 0)
      {
        double sumX = 0;
        double sumY = 0;
        double sumXY = 0;

        double sumDependantSquare; // Sum of squares of dependant variables

        foreach (DoubleVector2D point in points)
        {
          sumX += point.X;
          sumY += point.Y;
          sumXY += point.X * point.Y;
        }

        double avgX = sumX / n;
        double avgY = sumY / n;
        // Least-squares numerator Σxy - n·x̄·ȳ. For (0, 1), (1, 3) and (2, 5) the sums are 3, 9
        // and 13 and the means 1 and 3, so upper = 4.
        double upper = sumXY - n * avgX * avgY; // Upper part of formula

        if (horizontally)
        {
          sumDependantSquare = 0;
          foreach (DoubleVector2D point in points)
          {
            sumDependantSquare += point.X * point.X;
          }

          // Σx² - n·x̄² is zero when all x are equal, and start and slope then stay 0. For the
          // example above, lower = 5 - 3 = 2, slope = 2 and start = 3 - 2 = 1, giving y = 1 + 2x.
          double lower = sumDependantSquare - n * avgX * avgX; // Lower part of formula

          if (!Constants.IsEqualWithTolerance(lower, 0))
          {
            slope = upper / lower;
            start = avgY - slope * avgX;
          }
        }
        else
        {
          //Vertically
          sumDependantSquare = 0;
          foreach (DoubleVector2D point in points)
          {
            sumDependantSquare += point.Y * point.Y;
          }

          // The roles of x and y swap here: the fit is x = start + slope*y. A vertical point set
          // therefore gets a finite slope, while equal y values leave both outputs at 0.
          double lower = sumDependantSquare - n * avgY * avgY; // Lower part of formula

          if (!Constants.IsEqualWithTolerance(lower, 0))
          {
            slope = upper / lower;
            start = avgX - slope * avgY;
          }
        }
      }
    }
  }
}
