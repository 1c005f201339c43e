namespace EvroLia.Geometry
{
    /// <summary>
    /// Comprise the kinds of transformation matrices.
    /// </summary>
    public enum MatrixType
    {
        /// <summary>
        /// There is no valid matrix.
        /// </summary>
        Unknown,

        /// <summary>
        /// This matrix represents a rotation (around any axis or point x,y).
        /// </summary>
        Rotation,

        /// <summary>
        /// This matrix represents a sheering along the x-axis.
        /// </summary>
        Shear_x,

        /// <summary>
        /// This matrix represents a sheering along the y-axis.
        /// </summary>
        Shear_y,

        /// <summary>
        /// This matrix represents a scaling transformation.
        /// </summary>
        Scale
    }
}
