using System;
using EvroLia.Calculable;
namespace EvroLia.Geometry
{
    /// <summary>
    /// DocMark: The struct defines a new datatype for
    /// geometrical 2D vectors.
    /// </summary>
    public struct CalculableBasedVector<T> where T : IComparable
    {

        #region FIELDS DEFINITIONS
        /// <summary>
        /// DocMark: The x part of the vector.
        /// </summary>
        private readonly NumberTypeWrapper<T> _x;

        /// <summary>
        /// DocMark: The y part of the vector.
        /// </summary>
        private readonly NumberTypeWrapper<T> _y;
        #endregion


        #region CONSTRUCTORS
        /// <summary>
        /// DocMark: The struct constructor using x and y
        /// coordinates.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public CalculableBasedVector(T x, T y)
        {
            // The components are stored wrapped, so that the arithmetic operators below can work
            // on a generic T through NumberTypeWrapper.
            _x = (NumberTypeWrapper<T>)x;
            _y = (NumberTypeWrapper<T>)y;
        }


        /// <summary>
        /// DocMark: The struct constructor for deep copies.
        /// </summary>
        /// <param name="other"></param>
        public CalculableBasedVector(CalculableBasedVector<T> other)
            : this(other.X, other.Y) { }
        #endregion


        /// <summary>
        /// DocMark: The vector's x-value.
        /// </summary>
        public T X
        {
            get { return (T)_x; }
        }


        /// <summary>
        /// DocMark: The vector's y-value.
        /// </summary>
        public T Y
        {
            get { return (T)_y; }
        }



        /// <summary>
        /// DocMark: Checks if the vector's components
        /// represent the origin of the coordinate system.
        /// </summary>
        /// <returns></returns>
        public bool IsOrigin()
        {
            bool isOrigin = false;

            // This compares against default(T), which is zero for numeric value types. Equality is
            // exact, with no tolerance.
            if (X.Equals(default(T)))
            {
                if (Y.Equals(default(T)))
                {
                    isOrigin = true;
                }
            }

            return (isOrigin);
        }




        /// <summary>
        /// DocMark: Checks if this vector is left of another
        /// input vector.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsLeftOf(CalculableBasedVector<T> other)
        {
            // The comparisons are strict, so equal coordinates are neither left nor right of each
            // other, nor above nor below.
            if (this.X.CompareTo(other.X) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// DocMark: Checks if this vector is right of another
        /// input vector.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsRightOf(CalculableBasedVector<T> other)
        {
            if (this.X.CompareTo(other.X) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// DocMark: Checks if this vector is above another
        /// input vector.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsAbove(CalculableBasedVector<T> other)
        {
            // Unlike the parallelogram code, "above" here means a larger Y.
            if (this.Y.CompareTo(other.Y) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// DocMark: Checks if this vector is below another
        /// input vector.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool IsBelow(CalculableBasedVector<T> other)
        {
            if (this.Y.CompareTo(other.Y) < 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// DocMark: Adds two vectors componentwise and
        /// returns the sum vector.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static CalculableBasedVector<T> Add(CalculableBasedVector<T> v1,
                                        CalculableBasedVector<T> v2)
        {
            CalculableBasedVector<T> result = new CalculableBasedVector<T>(
                (T)(v1._x + v2._x),
                (T)(v1._y + v2._y));

            return result;
        }


        /// <summary>
        /// DocMark: Subtracts the second vector from the
        /// first vector componentwise and returns the difference vector.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static CalculableBasedVector<T> Subtract(CalculableBasedVector<T> v1,
                                             CalculableBasedVector<T> v2)
        {
            CalculableBasedVector<T> result = new CalculableBasedVector<T>(
                (T)(v1._x - v2._x),
                (T)(v1._y - v2._y));

            return result;
        }


        /// <summary>
        /// DocMark: This performs a scalar multiplications of
        /// two vectors.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static T ScalarMultiply(CalculableBasedVector<T> v1,
            CalculableBasedVector<T> v2)
        {
            // The dot product is computed on the wrappers and cast back once, so T itself does not
            // need its own operators.
            T result = (T)(v1._x * v2._x + v1._y * v2._y);

            return result;
        }


        /// <summary>
        /// DocMark: This performs a cross vector
        /// multiplications of two vectors.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static T CrossMultiply(CalculableBasedVector<T> v1,
            CalculableBasedVector<T> v2)
        {
            // This is the 2D cross product (the z component). It is positive when v2 lies
            // counterclockwise of v1 in a Y-up frame.
            T result = (T)(v1._x * v2._y - v1._y * v2._x);

            return result;
        }


        /// <summary>
        /// DocMark: Overrides the plus operator to stand for a
        /// vector addition.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static CalculableBasedVector<T> operator +(CalculableBasedVector<T> v1,
                                                CalculableBasedVector<T> v2)
        {
            return CalculableBasedVector<T>.Add(v1, v2);
        }


        /// <summary>
        /// DocMark: Overrides the minus operator to stand for
        /// a vector subtraction.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static CalculableBasedVector<T> operator -(CalculableBasedVector<T> v1,
                                                CalculableBasedVector<T> v2)
        {
            return CalculableBasedVector<T>.Subtract(v1, v2);
        }


        /// <summary>
        /// DocMark: Overrides the star-operator to stand for
        /// a scalar vector multiplication.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static T operator *(CalculableBasedVector<T> v1, CalculableBasedVector<T> v2)
        {
            // Both * and % return a scalar T, not a vector.
            return CalculableBasedVector<T>.ScalarMultiply(v1, v2);
        }


        /// <summary>
        /// DocMark: Overrides the percent operator to stand
        /// for a cross vector product.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static T operator %(CalculableBasedVector<T> v1, CalculableBasedVector<T> v2)
        {
            return CalculableBasedVector<T>.CrossMultiply(v1, v2);
        }
    }   // Finished.
}   // Finished.
