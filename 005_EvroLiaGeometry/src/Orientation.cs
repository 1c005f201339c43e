namespace EvroLia.Geometry
{
    /// <summary>
    /// Lists the possible orientations of a geometric object.
    /// </summary>
    public enum Orientation
    {
        /// <summary>
        /// The orientation is unknown.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The orientation is the default orientation.
        /// </summary>
        Orientation_0 = 0,

        /// <summary>
        /// The pointed end is oriented to the right.
        /// </summary>
        Orientation_90 = 90,

        /// <summary>
        /// The pointed end is oriented to the bottom.
        /// </summary>
        Orientation_180 = 180,

        /// <summary>
        /// The pointed end is oriented to the left.
        /// </summary>
        Orientation_270 = 270,

        /// <summary>
        /// The quad is not paraxial.
        /// </summary>
        NonParaxial = 1000
    }
}
