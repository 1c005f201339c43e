/*
 * Treats Source as a set of bit flags. Add and Remove set or clear bits through a ref parameter,
 * and IsMember tests for shared bits. NumberOfContributions counts members by probing the lowest
 * eight bits one at a time, and IsConfirmed and IsUnique read that count as two or more, or
 * exactly one.
 */
namespace EvroLia.DocumentObjects
{
    /// <exclude/>
    public static class SourceHelper
    {
        ///<param name="sourceList"></param>
        ///<param name="specificSource"></param>
        public static void Add(ref Source sourceList, Source specificSource)
        {
            sourceList = sourceList | specificSource;
        }

        ///<param name="sourceList"></param>
        ///<param name="specificSource"></param>
        public static void Remove(ref Source sourceList, Source specificSource)
        {
            // Clears every bit of specificSource; removing a flag that is not set leaves
            // sourceList unchanged.
            sourceList = (Source) ((ulong) sourceList & ~(ulong) specificSource);
        }

        ///<param name="sourceList"></param>
        ///<param name="specificSource"></param>
        public static bool IsMember(Source sourceList, Source specificSource)
        {
            // If either side is Unknown the test falls back to equality, so Unknown matches only
            // Unknown.
            if (sourceList == Source.Unknown || specificSource == Source.Unknown)
                return sourceList == specificSource;

            // Any single shared bit counts, so a specificSource with several flags matches if just
            // one of them is present.
            return ((sourceList & specificSource) != 0);
        }

        /// <summary>
        /// Determines the number of contributions inside the flags
        /// </summary>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        public static int NumberOfContributions(Source sourceList)
        {
            int counter;
            ulong mask = 1;
            // Only bits 0 to 7 are probed, so higher flags are never counted; e.g. with bits 0 and
            // 2 set the result is 2, making IsConfirmed true and IsUnique false.
            int count = 8;
            int num = 0;

            for (counter = 0; counter < count; counter++)
            {
                if (IsMember(sourceList, (Source) mask))
                    num++;
                mask = mask << 1;
            }

            return num;
        } //end NumberOfContributions

        /// <param name="sourceList"></param>
        /// <returns></returns>
        public static bool IsConfirmed(Source sourceList)
        {
            return (NumberOfContributions(sourceList) >= 2);
        }

        /// <param name="sourceList"></param>
        /// <returns></returns>
        public static bool IsUnique(Source sourceList)
        {
            bool bRet = false;
            int iNum = NumberOfContributions(sourceList);
            if (iNum == 1)
                bRet = true;

            return bRet;
        }

        /// <param name="sourceList"></param>
        /// <returns></returns>
        public static bool IsUnknown(Source sourceList)
        {
            bool bRet = false;
            if (sourceList == Source.Unknown)
                bRet = true;

            return bRet;
        }
    } //end class SourceHelper
}
