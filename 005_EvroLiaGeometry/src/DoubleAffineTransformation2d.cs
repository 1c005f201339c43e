namespace EvroLia.Geometry
{
    /// <summary>
    /// This represents x -&gt; L*x + t. The linear part and the translation are kept separately, so
    /// that composition and inversion can act on each part.
    /// </summary>
    public struct DoubleAffineTransformation2D
    {
        #region FIELD DEFINTIONS

        /// <summary>
        /// DocMark: The linear transformation part of the
        /// transformation.
        /// </summary>
        private readonly DoubleMatrix2D _linearTransformation;

        /// <summary>
        /// DocMark: The translation part of the
        /// transformation.
        /// </summary>
        private readonly DoubleVector2D _translation;

        #endregion


        #region CONSTRUCTORS

        /// <summary>
        /// DocMark: The class constructor using a linear part,
        /// a translation part and a boolean switch for enforcing inversion.
        /// </summary>
        /// <param name="linearPart"></param>
        /// <param name="translationPart"></param>
        /// <param name="inverse"></param>
        public DoubleAffineTransformation2D(DoubleMatrix2D linearPart, DoubleVector2D translationPart, bool inverse)
        {
            // With inverse false, the parts are stored as given. With true, the constructor stores
            // the inverse map instead: L^-1 and -L^-1 * t.
            if (inverse != true)
            {
                _linearTransformation = new DoubleMatrix2D(linearPart);
                _translation = new DoubleVector2D(translationPart);
            }   // Finished.
            else
            {
                double det = linearPart.Determinant();

                // A singular linear part cannot be inverted, so construction throws rather than
                // storing a non-invertible result.
                if (Constants.IsEqualWithTolerance(det, 0.0))
                {
                    throw new Messaging.Hint(Messaging.HintType.CANNOT_PERFORM);
                }
                else
                {
                    _linearTransformation = ~linearPart;
                    // The inverse translation must be multiplied by the already inverted matrix.
                    // Example: with L = 2I and t = (4,0), the inverse is x -> 0.5x + (-2,0).
                    _translation = (-1.0) * (_linearTransformation * translationPart);
                }
            }   // Finished.
        }   // Finished.

        #endregion


        /// <summary>
        /// DocMark: Public accessor for the member attribute
        /// linear transformation.
        /// </summary>
        public DoubleMatrix2D LinearTransformation
        {
            get { return (_linearTransformation); }
        }


        /// <summary>
        /// DocMark: Public accessor for the member attribute
        /// translation.
        /// </summary>
        public DoubleVector2D Translation
        {
            get { return (_translation); }
        }


        /// <summary>
        /// DocMark: This method checks whether this
        /// transformation is the identity transformation.
        /// </summary>
        /// <returns></returns>
        public bool IsIdentity()
        {
            // Both checks are required: an identity matrix with a nonzero translation is still a
            // shift.
            if (_linearTransformation.IsIdentity())
            {
                if (_translation.IsNullVector())
                {
                    return (true);
                }
            }   // Finished.

            return (false);
        }   // Finished.


        /// <summary>
        /// DocMark: This method computes the inverse
        /// transformation of this transform.
        /// </summary>
        /// <returns></returns>
        public DoubleAffineTransformation2D GetInverse()
        {
            DoubleAffineTransformation2D inverse = new DoubleAffineTransformation2D(
                _linearTransformation, _translation, true);

            // Hint: 'true' forces the constructor to compute
            // the inverse transformation.

            return (inverse);
        }   // Finished.


        /// <summary>
        /// DocMark: This methods composes (= performs a series
        /// of successsive transformations) two transformations trafo1 and 
        /// trafo2 by calculating T2(T1(x)) = R2(R1(x) + t1) + t2 
        /// = R2*R1(x) + R2*t1 + t2 with Ri = Linear transformation from i-
        /// transformation (i= {1,2}) and ti = Translation from i-transformation
        /// (i= {1,2}).
        /// </summary>
        /// <param name="trafo2"></param>
        /// <param name="trafo1"></param>
        /// <returns></returns>
        public static DoubleAffineTransformation2D Compose(DoubleAffineTransformation2D trafo2,
           DoubleAffineTransformation2D trafo1)
        {
            // The order matters: trafo1 is applied first. Swapping the arguments gives R1*R2 and
            // R1*t2 + t1, which is a different map in general.
            DoubleAffineTransformation2D composedTrafo = new DoubleAffineTransformation2D(
                trafo2.LinearTransformation * trafo1.LinearTransformation, // R_2 * R_1
                trafo2.LinearTransformation * trafo1.Translation + trafo2.Translation, // R_2 * t_1 + t_2
                                                              // inverse is false

                false);

            // Hint: We have to use 'false' because we are
            // not calculating the inverse trafo of the composed transformation.

            return (composedTrafo);
        }   // Finished.


        /// <summary>
        /// This method applies a DoubleAffineTransformation2D A to a
        /// DoubleVector2D v with A_L as the linear transformation part of A, v
        /// being any DoubleVector2D and t as the translation part of A. The
        /// calculation is just Av = [(A_L)(v) + t]
        /// </summary>
        /// <param name="A"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static DoubleVector2D Apply(DoubleAffineTransformation2D A, DoubleVector2D v)
        {
            // Returns A_L * v + t

            DoubleVector2D returnVector = A._linearTransformation * v + A._translation;

            return (returnVector);
        }    // Finished.


        /// <summary>
        /// Hint: This method applies a
        /// DoubleAffineTransformation2D A to an IntVector2D v with A_L as the
        /// linear transformation part of A, v being any IntVector2D and t as
        /// the translation part of A. The calculation is just 
        /// Av = [(A_L)(v) + t]
        /// </summary>
        /// <param name="A"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static IntVector2D Apply(DoubleAffineTransformation2D A,
            IntVector2D v)
        {
            // Returns A_L * v + t

            DoubleVector2D dType_v = (DoubleVector2D)v;

            // The result is computed in double and converted back to IntVector2D only at the end,
            // so the loss of precision happens in that final conversion.
            DoubleVector2D working_Vector = A._linearTransformation * dType_v +
                                            A._translation;

            IntVector2D returnVector = (IntVector2D)working_Vector;

            return (returnVector);
        }    // Finished.


        /// <summary>
        /// DocMark: This method overrides the star operator
        /// for the calculation of a compose transformation. NOTE: 2 STANDS FOR
        /// THE OUTER TRANSFORMATION, I.E. T_2(T_1(v))
        /// </summary>
        /// <param name="trafo2"></param>
        /// <param name="trafo1"></param>
        /// <returns></returns>
        public static DoubleAffineTransformation2D operator *(
            DoubleAffineTransformation2D trafo2,
            DoubleAffineTransformation2D trafo1)
        {
            return (Compose(trafo2, trafo1));
        }


        /// <summary>
        /// DocMark: This method overrides the star operator
        /// for the application of an affine transform to a vector.
        /// </summary>
        /// <param name="A"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static DoubleVector2D operator *
            (DoubleAffineTransformation2D A, DoubleVector2D v)
        {
            return (Apply(A, v));
        }


        /// <summary>
        /// DocMark: This method overrides the star operator
        /// for the application of an affine transform to an integer vector.
        /// </summary>
        /// <param name="A"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static IntVector2D operator *
            (DoubleAffineTransformation2D A, IntVector2D v)
        {
            return (Apply(A, v));
        }


        /// <summary>
        /// DocMark: This generates an identity transform.
        /// </summary>
        /// <returns></returns>
        public static DoubleAffineTransformation2D Identity()
        {
            // Generating an identity matrix.
            DoubleMatrix2D M = new DoubleMatrix2D(1.0, 0.0, 0.0, 1.0);

            // Generating a null vector.
            DoubleVector2D v = new DoubleVector2D(0.0, 0.0);

            // Passing false keeps M and v as given. Passing true would invert them, which for the
            // identity gives the same result.
            return (new DoubleAffineTransformation2D(M, v, false));
        }   // Finished.
    }   // Finished.
}   // Finished.
