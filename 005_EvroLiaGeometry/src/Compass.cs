namespace EvroLia.Geometry
{
    /// <summary>
    /// Compass directions.
    /// </summary>
    public enum Compass
    {
        /// <summary>
        /// Direction NorthWest
        /// </summary>
        NorthWest = 0,

        /// <summary>
        /// Direction NorthEast
        /// </summary>
        NorthEast = 1,

        /// <summary>
        /// Direction SouthWest
        /// </summary>
        SouthWest = 2,

        /// <summary>
        /// Direction SouthEast
        /// </summary>
        SouthEast = 3,

        /// <summary>
        /// Direction East
        /// </summary>
        East = 4,

        /// <summary>
        /// Direction South
        /// </summary>
        South = 5,

        /// <summary>
        /// Direction West
        /// </summary>
        West = 6,

        /// <summary>
        /// Direction North
        /// </summary>
        North = 7
    }
}
