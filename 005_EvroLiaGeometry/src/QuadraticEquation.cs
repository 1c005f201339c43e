using System;

namespace EvroLia.Geometry
{
    /// <summary>
    /// Defines a quadratic equation of the form a*x^2 + b*x + c with
    /// double real coefficients.
    /// </summary>
    public struct QuadraticEquation
    {
        /// <summary>
        /// Initializes a new instance of the QuadraticEquation structure.
        /// </summary>
        /// <param name="a">coefficient a</param>
        /// <param name="b">coefficient b</param>
        /// <param name="c">coefficient c</param>
        public QuadraticEquation(double a, double b, double c)
        {
            _a = a;
            _b = b;
            _c = c;
        }

        #region methods
        /// <summary>
        /// Calculates both solutions of <see cref="QuadraticEquation"/>.
        /// </summary>
        /// <param name="Re_x1">real part of solution one</param>
        /// <param name="Im_x1">imaginary part of solution one</param>
        /// <param name="Re_x2">real part of solution two</param>
        /// <param name="Im_x2">imaginary part of solution two</param>
        /// <remarks>
        /// A discriminant (b*b - 4*a*c) within the calculation tolerance
        /// of zero is treated as zero, giving a double real solution.
        /// </remarks>
        public void Solve(out double Re_x1, out double Im_x1, out double Re_x2, out double Im_x2)
        {
            // Regard calculation accuracy.
            double root = (_b * _b) - (4.0 * _a * _c);
            // Greater than tolerance gives two distinct real roots, less than it gives a complex
            // pair, and otherwise a double root.
            if (Constants.IsGreaterWithTolerance(root, 0.0))
            {
                // No check for a == 0: a zero leading coefficient divides by zero and gives
                // infinity or NaN. For x^2 - 3x + 2, the roots are 2 and 1.
                Re_x1 = 1.0 / (2.0 * _a) * (-_b + Math.Sqrt(root));
                Re_x2 = 1.0 / (2.0 * _a) * (-_b - Math.Sqrt(root));
                Im_x1 = Im_x2 = 0.0;
            }
            else if (Constants.IsLessWithTolerance(root, 0.0))
            {
                // Complex conjugate pair -b/2a ± i*sqrt(-D)/2a. For x^2 + 2x + 5 the roots are -1
                // ± 2i.
                Re_x1 = Re_x2 = (-_b) / (2.0 * _a);
                Im_x1 = 1.0 / (2.0 * _a) * Math.Sqrt(-root);
                Im_x2 = (-1.0) * (1.0 / (2.0 * _a) * Math.Sqrt(-root));
            }
            else
            {
                // A discriminant near zero is dropped, so both roots are exactly -b/2a.
                Re_x1 = Re_x2 = (-_b) / (2.0 * _a);
                Im_x1 = Im_x2 = 0.0;
            }
        }
        #endregion

        private double _a, _b, _c;
    }
}
