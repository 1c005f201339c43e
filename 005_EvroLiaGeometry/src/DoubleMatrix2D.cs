using System;
using EvroLia.Messaging;

namespace EvroLia.Geometry
{
    /// <summary>
    /// Defines a 2 by 2 matrix of double values.
    /// A matrix of this type is immutable after
    /// constructing.
    /// </summary>
    public struct DoubleMatrix2D
    {
        /// <summary>
        /// Initializes a new instance of the DoubleMatrix2D structure.
        /// </summary>
        /// <param name="a00">the entry in row 0, column 0</param>
        /// <param name="a01">the entry in row 0, column 1</param>
        /// <param name="a10">the entry in row 1, column 0</param>
        /// <param name="a11">the entry in row 1, column 1</param>
        public DoubleMatrix2D(double a00, double a01,
                              double a10, double a11)
        {
            _a00 = a00;
            _a01 = a01;
            _a10 = a10;
            _a11 = a11;
        }

        /// <summary>
        /// Initializes a new instance of the DoubleMatrix2D structure.
        /// </summary>
        /// <param name="other">the values of its entries will be copyied</param> 
        public DoubleMatrix2D(DoubleMatrix2D other)
            : this(other._a00, other._a01, other._a10, other._a11) { }

        /// <summary>
        /// Initializes a new instance of the DoubleMatrix2D structure.
        /// The element A00 = A[0,0] will be determined always as a.
        /// </summary>
        /// <param name="Type">Type of the transformation matrix to be constructed</param>
        /// <param name="a">Input value: Angle in case of rotation, shear_x, shear_y.
        /// Scale factor in case of scale.</param>
        public DoubleMatrix2D(MatrixType Type, double a)
        {
            // An unknown type yields the zero matrix rather than an exception, so the result is
            // singular and any later inverse of it throws.
            switch (Type)
            {
                case MatrixType.Rotation:
                    // Counter-clockwise rotation by a radians: for a = pi/2 the vector (1, 0) maps
                    // to (0, 1).
                    _a00 = Math.Cos(a); _a01 = -Math.Sin(a);
                    _a10 = Math.Sin(a); _a11 = Math.Cos(a);
                    break;
                case MatrixType.Shear_x:
                    // The angle goes through Math.Tan, so a = pi/4 gives a shear factor of 1, and
                    // angles near pi/2 give very large entries.
                    _a00 = 1; _a01 = Math.Tan(a);
                    _a10 = 0; _a11 = 1;
                    break;
                case MatrixType.Shear_y:
                    _a00 = 1; _a01 = 0;
                    _a10 = Math.Tan(a); _a11 = 1;
                    break;
                // Uniform scale: both axes use the same factor, so a = 2 doubles every vector and
                // a = 0 gives a singular matrix.
                case MatrixType.Scale:
                    _a00 = a; _a01 = 0;
                    _a10 = 0; _a11 = a;
                    break;
                default: // unknown transformation type
                    _a00 = 0; _a01 = 0;
                    _a10 = 0; _a11 = 0;
                    break;
            }
        }

        /// <summary>
        /// Determine the transformation matrix between
        /// two non-orthogonal systems. The transformation
        /// is only one-sided, so from B2 to B1 only.
        /// </summary>
        /// <param name="coord_b1">unit vector for one coordinate system B1</param>
        /// <param name="coord_b2">unit vector for one coordinate system B2</param>
        /// <returns>The inverse of the matrix whose columns are coord_b1 and coord_b2</returns>
        public static DoubleMatrix2D CoordinateTransform(DoubleVector2D coord_b1,
                                                         DoubleVector2D coord_b2)
        {
            DoubleMatrix2D matrix;
            // The two vectors become the rows of T; the result is the transpose of T's inverse, so it
            // gives a vector's coordinates along coord_b1 and coord_b2.
            DoubleMatrix2D T = new DoubleMatrix2D(coord_b1.X, coord_b1.Y,
                                                  coord_b2.X, coord_b2.Y);
            // An exact comparison against zero: nearly parallel vectors give a tiny nonzero det
            // and a huge, ill-conditioned result instead of the Hint.
            double det = Determinant(T);
            if (det == 0.0)
            {
                throw new Hint(HintType.ErrorInNoninvertibleMatrix);
            }
            // Adjugate over determinant, transposed.
            matrix = new DoubleMatrix2D( T._a11 / det, -T._a10 / det,
                                       -T._a01 / det,  T._a00 / det);
            return matrix;
        }

        #region Properties

        /// <summary>
        /// Access to the entry in row 0, column 0
        /// </summary>
        public double A00
        {
            get { return _a00; }
        }

        /// <summary>
        /// Access to the entry in row 0, column 1
        /// </summary>
        public double A01
        {
            get { return _a01; }
        }

        /// <summary>
        /// Access to the entry in row 1, column 0
        /// </summary>
        public double A10
        {
            get { return _a10; }
        }

        /// <summary>
        /// Access to the entry in row 1, column 1
        /// </summary>
        public double A11
        {
            get { return _a11; }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Add m1 and m2
        /// </summary>
        /// <param name="m1">first matrix</param>
        /// <param name="m2">second matrix</param>
        /// <returns>sum of both matrices as new matrix object</returns>
        public static DoubleMatrix2D Add(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            DoubleMatrix2D result =
                new DoubleMatrix2D(m1._a00 + m2._a00, m1._a01 + m2._a01,
                                   m1._a10 + m2._a10, m1._a11 + m2._a11);
            return result;
        }


        /// <summary>
        /// Subtract m2 from m1
        /// </summary>
        /// <param name="m1">matrix one</param>
        /// <param name="m2">matrix two</param>
        /// <returns>difference of both matrices as new matrix object</returns>
        public static DoubleMatrix2D Subtract(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            DoubleMatrix2D result =
                new DoubleMatrix2D(m1._a00 - m2._a00, m1._a01 - m2._a01,
                                   m1._a10 - m2._a10, m1._a11 - m2._a11);
            return result;
        }

        /// <summary>
        /// Multiply m1 by m2
        /// </summary>
        /// <param name="m1">first matrix</param>
        /// <param name="m2">second matrix</param>
        /// <returns>product of both matrices as new matrix object</returns>
        public static DoubleMatrix2D Multiply(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            DoubleMatrix2D result =
                new DoubleMatrix2D(m1._a00 * m2._a00 + m1._a01 * m2._a10,
                                   m1._a00 * m2._a01 + m1._a01 * m2._a11,
                                   m1._a10 * m2._a00 + m1._a11 * m2._a10,
                                   m1._a10 * m2._a01 + m1._a11 * m2._a11);
            return result;
        }

        /// <summary>
        /// Multiply m and v. This is a transformation of v.
        /// </summary>
        /// <param name="m">matrix</param>
        /// <param name="v">vector</param>
        /// <returns>transformed vector as new vector object</returns>
        public static DoubleVector2D Multiply(DoubleMatrix2D m, DoubleVector2D v)
        {
            double vx = m._a00 * v.X + m._a01 * v.Y;
            double vy = m._a10 * v.X + m._a11 * v.Y;
            DoubleVector2D result = new DoubleVector2D(vx, vy);
            return result;
        }

        /// <summary>
        /// Multiply m and v. This is a transformation of v. The values are converted
        /// from int to double for the transformation and back to int afterwards.
        /// </summary>
        /// <param name="m">matrix</param>
        /// <param name="v">vector</param>
        /// <returns>transformed vector as new vector object</returns>
        public static IntVector2D Multiply(DoubleMatrix2D m, IntVector2D v)
        {
            // The double result is converted back to int afterwards, so fractional parts follow
            // the IntVector2D conversion and are not kept.
            DoubleVector2D vec = (DoubleVector2D)v;
            DoubleVector2D result_vec = m * vec;
            IntVector2D result = (IntVector2D)result_vec;
            return result;
        }

        /// <summary>
        /// Determinant of the matrix m
        /// </summary>
        /// <param name="m">a matrix</param>
        /// <returns>the determinant</returns>
        public static double Determinant(DoubleMatrix2D m)
        {
            double det = m._a00 * m._a11 - m._a10 * m._a01;
            return det;
        }

        /// <summary>
        /// Determinant of this matrix
        /// </summary>
        /// <returns>the determinant</returns>
        public double Determinant()
        {
            double det = _a00 * _a11 - _a10 * _a01;
            return det;
        }

        /// <summary>
        /// Inverse of the matrix m
        /// </summary>
        /// <param name="m">a matrix</param>
        /// <returns>the inverted matrix as a new matrix object</returns>
        public static DoubleMatrix2D Inverse(DoubleMatrix2D m)
        {
            DoubleMatrix2D inverse;
            double det = Determinant(m);
            // Only an exactly zero determinant is rejected; IsSingular uses the same exact test,
            // so the two always agree.
            if (det == 0.0)
            {
                throw new Hint(HintType.ErrorInNoninvertibleMatrix);
            }
            // For [[a, b], [c, d]] the inverse is [[d, -b], [-c, a]] / det. For example, [[2, 0],
            // [0, 4]] gives [[0.5, 0], [0, 0.25]].
            inverse = new DoubleMatrix2D(m._a11 / det, -m._a01 / det,
                                         -m._a10 / det, m._a00 / det);
            return inverse;
        }

        /// <summary>
        /// Calculate the trace: The sum of the diagonal of the matrix
        /// </summary>
        /// <returns>the trace of the matrix</returns>
        public double Trace()
        {
            double trace = _a00 + _a11;
            return trace;
        }

        /// <summary>
        /// Get the transposed matrix.
        /// </summary>
        /// <returns>transposed matrix as a new matrix object</returns>
        public DoubleMatrix2D Transpose()
        {
            DoubleMatrix2D m = new DoubleMatrix2D(_a00, _a10,
                                                  _a01, _a11);
            return m;
        }

        /// <summary>
        /// Compute both eigenvalues as real and imaginary values in 
        /// the output variables.
        /// </summary>
        /// <param name="Re_e1">real part of eigenvalue 1</param>
        /// <param name="Im_e1">imaginary part of eigenvalue 1</param>
        /// <param name="Re_e2">real part of eigenvalue 2</param>
        /// <param name="Im_e2">imaginary part of eigenvalue 2</param>
        public void GetEigenvalues(out double Re_e1, out double Im_e1,
                                   out double Re_e2, out double Im_e2)
        {
            // Characteristic polynomial x^2 - trace*x + det, so the roots are the eigenvalues. For
            // [[2, 1], [1, 2]] this is x^2 - 4x + 3, with roots 3 and 1.
            double c0 = 1.0;
            double c1 = -_a00 - _a11;
            double c2 = _a00 * _a11 - _a10 * _a01;

            QuadraticEquation poly = new QuadraticEquation(c0, c1, c2);
            // A discriminant within tolerance of zero is reported as a double real eigenvalue.
            poly.Solve(out Re_e1, out Im_e1, out Re_e2, out Im_e2);
        }

        /// <summary>
        /// Gets the absolute eigenvalue with maximal absolute value.
        /// </summary>
        /// <returns>eigenvalue</returns>
        public double GetMaximalAbsoluteEigenvalue()
        {
            double Re_e1, Im_e1, Re_e2, Im_e2;
            GetEigenvalues(out Re_e1, out Im_e1, out Re_e2, out Im_e2);
            // Each eigenvalue may be complex, so its modulus is used. For 1 ± 2i it is sqrt(5).
            double abs_e1 = Math.Sqrt(Re_e1 * Re_e1 + Im_e1 * Im_e1);
            double abs_e2 = Math.Sqrt(Re_e2 * Re_e2 + Im_e2 * Im_e2);
            double abs_max = (abs_e1 > abs_e2) ? abs_e1 : abs_e2;
            return abs_max;
        }

        /// <summary>
        /// Absolut value of the matrix.
        /// </summary>
        /// <returns>matrix with absolut entries as new matrix object</returns>         
        public DoubleMatrix2D Absolute()
        {
            // Taking the negative for values <= 0 turns -0.0 into +0.0; the magnitudes do not
            // change.
            DoubleMatrix2D abs = new DoubleMatrix2D((_a00 > 0) ? _a00 : -_a00, (_a01 > 0) ? _a01 : -_a01,
                                                    (_a10 > 0) ? _a10 : -_a10, (_a11 > 0) ? _a11 : -_a11);
            return abs;
        }

        /// <summary>
        /// Gets the column sum norm of the matrix.
        /// The results are the same for the transposed matrix.
        /// </summary>
        /// <returns>norm</returns>
        public double ColumnSumNorm()
        {
            DoubleMatrix2D m = this.Absolute();
            // Maximum absolute column sum (the 1-norm). For [[1, -2], [3, 4]] the columns give 4
            // and 6, so the result is 6.
            double column1 = m._a00 + m._a10;
            double column2 = m._a01 + m._a11;
            double norm = (column1 > column2) ? column1 : column2;
            return norm;
        }

        /// <summary>
        /// Gets the Frobenius matrix norm of this matrix. This calculation
        /// is valid for an symmetric matrix as well as for a non-symmetric one.
        /// However, the calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>norm</returns>
        public double FrobeniusNorm()
        {
            double norm_squared = (_a00 * _a00 + _a01 * _a01
                                 + _a10 * _a10 + _a11 * _a11);
            double norm = Math.Sqrt(norm_squared);

            return norm;
        }

        /// <summary>
        /// Gets the row sum norm of the matrix.
        /// The results are the same for the transposed matrix.
        /// </summary>
        /// <returns>norm</returns>
        public double RowSumNorm()
        {
            DoubleMatrix2D m = this.Absolute();
            // Maximum absolute row sum (the infinity-norm). For [[1, -2], [3, 4]] the rows give 3
            // and 7, so the result is 7.
            double row1 = m._a00 + m._a01;
            double row2 = m._a10 + m._a11;
            double norm = (row1 > row2) ? row1 : row2;
            return norm;
        }

        /// <summary>
        /// Gets the total norm of the matrix.
        /// The results are the same for the transposed matrix.
        /// </summary>
        /// <returns>norm</returns>
        public double TotalNorm()
        {
            DoubleMatrix2D m = this.Absolute();
            // Largest absolute entry; it is the same for the transpose.
            double max = m._a00;
            if (m._a01 > max) { max = m._a01; }
            if (m._a10 > max) { max = m._a10; }
            if (m._a11 > max) { max = m._a11; }
            return max;
        }

        /// <summary>
        /// Gets the spectral matrix norm of this matrix. This calculation
        /// is valid for an symmetric matrix as well as for a non-symmetric one.
        /// However, the calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>norm</returns>
        public double SpectralNorm()
        {
            DoubleMatrix2D mT = this.Transpose();
            // M^T*M is symmetric and positive semidefinite, so its largest eigenvalue is real and
            // non-negative, and its square root is the largest singular value of M.
            DoubleMatrix2D mTm = (mT * this);
            double norm_squared = mTm.GetMaximalAbsoluteEigenvalue();
            return Math.Sqrt(norm_squared);
        }

        /// <summary>
        /// Gets the condition number of this matrix with respect to the column sum norm.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double ColumnSumNormConditionNumber()
        {
            double result;
            // Every condition number inverts this matrix first, so a singular matrix throws a Hint
            // instead of returning infinity.
            DoubleMatrix2D m = ~this;
            result = this.ColumnSumNorm() * m.ColumnSumNorm();
            return result;
        }

        /// <summary>
        /// Gets the condition number of this matrix with respect to the Frobenius norm.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double FrobeniusNormConditionNumber()
        {
            double result;
            DoubleMatrix2D m = ~this;
            result = this.FrobeniusNorm() * m.FrobeniusNorm();
            return result;
        }

        /// <summary>
        /// Gets the condition number of this matrix with respect to the row sum norm.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double RowSumNormConditionNumber()
        {
            double result;
            DoubleMatrix2D m = ~this;
            result = this.RowSumNorm() * m.RowSumNorm();
            return result;
        }

        /// <summary>
        /// Gets the condition number of this matrix with respect to the total norm.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double TotalNormConditionNumber()
        {
            double result;
            DoubleMatrix2D m = ~this;
            result = this.TotalNorm() * m.TotalNorm();
            return result;
        }

        /// <summary>
        /// Gets the condition number of this matrix with respect to the spectral norm.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double SpectralNormConditionNumber()
        {
            double result;
            DoubleMatrix2D m = ~this;
            result = this.SpectralNorm() * m.SpectralNorm();
            return result;
        }

        /// <summary>
        /// Gets condition number for linear transformation representated by this matrix.
        /// The calculation is defined for quadratic matrices only.
        /// </summary>
        /// <returns>condition number</returns>
        public double ConditionNumber()
        {
            // The spectral-norm variant is the default condition number. For a rotation it is 1.
            return this.SpectralNormConditionNumber();
        }

        /// <summary>
        /// Determines whether this matrix is an identity matrix.
        /// </summary>
        /// <returns>true if this matrix is an identity matrix, otherwise false</returns>
        public bool IsIdentity()
        {
            if (Constants.IsEqualWithTolerance(_a00, 1) && Constants.IsEqualWithTolerance(_a01, 0)
                && Constants.IsEqualWithTolerance(_a10, 0) && Constants.IsEqualWithTolerance(_a11, 1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether this matrix is a zero matrix.
        /// </summary>
        /// <returns>true if this matrix is a zero matrix, otherwise false</returns>
        public bool IsZero()
        {
            if (Constants.IsEqualWithTolerance(_a00, 0) && Constants.IsEqualWithTolerance(_a01, 0)
                && Constants.IsEqualWithTolerance(_a10, 0) && Constants.IsEqualWithTolerance(_a11, 0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether this matrix is a singular matrix.
        /// </summary>
        /// <returns>true if this matrix is a singular matrix, otherwise false</returns>
        public bool IsSingular()
        {
            // An exact test without tolerance, matching Inverse, so a nearly singular matrix
            // reports false.
            if (this.Determinant() != 0) { return false; }
            return true;
        }

        /// <summary>
        /// Determines whether this matrix is a symmetric matrix.
        /// </summary>
        /// <returns>true if this matrix is a symmetric matrix, otherwise false</returns>
        public bool IsSymmetric()
        {
            // The diagonal does not matter for a 2x2 matrix; exact equality is used here, unlike
            // the tolerance checks above.
            if (_a01 == _a10) { return true; }
            return false;
        }

        #endregion

        #region Operators
        /// <summary>
        /// Add m1 and m2
        /// </summary>
        /// <param name="m1">first matrix</param>
        /// <param name="m2">second matrix</param>
        /// <returns>sum of both matrices as new matrix object</returns>
        public static DoubleMatrix2D operator +(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            return Add(m1, m2);
        }

        /// <summary>
        /// Subtract m2 from m1
        /// </summary>
        /// <param name="m1">matrix one</param>
        /// <param name="m2">matrix two</param>
        /// <returns>difference of both matrices as new matrix object</returns>
        public static DoubleMatrix2D operator -(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            return Subtract(m1, m2);
        }

        /// <summary>
        /// Multiply m1 by m2
        /// </summary>
        /// <param name="m1">first matrix</param>
        /// <param name="m2">second matrix</param>
        /// <returns>product of both matrices as new matrix object</returns>
        public static DoubleMatrix2D operator *(DoubleMatrix2D m1, DoubleMatrix2D m2)
        {
            return Multiply(m1, m2);
        }

        /// <summary>
        /// Multiply m and v. This is a transformation of v.
        /// </summary>
        /// <param name="m">matrix</param>
        /// <param name="v">vector</param>
        /// <returns>transformed vector as new vector object</returns>
        public static DoubleVector2D operator *(DoubleMatrix2D m, DoubleVector2D v)
        {
            return Multiply(m, v);
        }

        /// <summary>
        /// Multiply m and v. This is a transformation of v. The values are converted
        /// from int to double for the transformation and back to int afterwards.
        /// </summary>
        /// <param name="m">matrix</param>
        /// <param name="v">vector</param>
        /// <returns>transformed vector as new vector object</returns>
        public static IntVector2D operator *(DoubleMatrix2D m, IntVector2D v)
        {
            return Multiply(m, v);
        }

        /// <summary>
        /// Inverse of the matrix m
        /// </summary>
        /// <param name="m">a matrix</param>
        /// <returns>the inverted matrix as a new matrix object</returns>
        public static DoubleMatrix2D operator ~(DoubleMatrix2D m)
        {
            return Inverse(m);
        }
        #endregion

        // Data
        private readonly double _a00;
        private readonly double _a01;
        private readonly double _a10;
        private readonly double _a11;
    }
}
