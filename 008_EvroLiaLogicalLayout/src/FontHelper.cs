namespace EvroLia.LogicalLayout
{
    using EvroLia.DocumentObjects;
    using EvroLia.CharacterSetTools;

    /// <summary>
    /// Community class for useful font related methods
    /// </summary>
    public static class FontHelper
    {
        /// <summary>
        /// Threshold for contrasting sizes
        /// </summary>
        private const float ContrastSizeRatio = 1.2f;

        /// <summary>
        /// Returns true if sizes are contrasting
        /// </summary>
        /// <param name="size1"></param>
        /// <param name="size2"></param>
        /// <returns></returns>
        public static bool ContrastingSizes(int size1, int size2)
        {
            bool rv = false;
            // The result does not depend on argument order, because the larger size is always
            // divided by the smaller.
            int maximum = (size1 < size2) ? size2 : size1;  //greater value
            int minimum = (size1 < size2) ? size1 : size2;  //lesser value
            // For example, 12 over 10 is exactly 1.2, which does not count as contrasting. 13 over
            // 10 is 1.3, which does.
            float comparison = ((float)maximum) / ((float)minimum);   //greater over lesser value is bigger than 1; float cast to maintain float property
            if (comparison > ContrastSizeRatio)
            {
                rv = true;
            }
            return rv;
        }
    }
}
