namespace EvroLia.LogicalLayout
{
    using System.Collections.Generic;

    /// <summary>
    /// Static class offering several functions for int lists.
    /// </summary>
    public static class IntListHelper
    {
        #region Fields (1) 

        /// <summary>
        /// Value to indicate not set.
        /// </summary>
        public const int UnsetValue = int.MinValue;


        #endregion Fields 

        #region Methods (5) 

        // Public Methods (5) 

        /// <summary>
        /// Checks whether two list instances contain the same values.
        /// </summary>
        /// <param name="list1">The first list.</param>
        /// <param name="list2">The second list.</param>
        /// <returns><b>true</b> if both lists contain the same values.</returns>
        public static bool Equals(List<int> list1, List<int> list2)
        {
            bool result = true;


            // Lists of different length are never equal here, even when the longer one only adds
            // trailing zeros; GreaterThan and LessThan pad with zeros, so {1,2} and {1,2,0} are
            // neither equal, greater nor less.
            if (list1.Count != list2.Count)
            {
                result = false;
            }
            else
            {
                for (int i = 0; i < list1.Count; i++)
                {
                    // Compares element by element in order, so {1,2} and {2,1} are not equal.
                    if (list1[i] != list2[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether the first list instance is greater than the second one.
        /// </summary>
        /// <param name="list1">The first list.</param>
        /// <param name="list2">The second list.</param>
        /// <returns>
        /// <b>true</b> if <paramref name="list1"/> is greater than <paramref name="list2"/>.
        /// <para><b>false</b> otherwise.</para>
        /// </returns>
        public static bool GreaterThan(List<int> list1, List<int> list2)
        {
            bool result = false;
            // Works on copies because padding adds zeros to the lists, and the caller's lists must
            // keep their length.
            List<int> copyList1 = new List<int>(list1);
            List<int> copyList2 = new List<int>(list2);

            // Taken before padding; after EqualizeListLengths both copies have this many entries,
            // so indexing up to it is in range.
            int maxLayerCount = copyList1.Count > copyList2.Count ? copyList1.Count : copyList2.Count;
            EqualizeListLengths(copyList1, copyList2);

            // Lexicographic comparison with missing levels read as 0: {2,1} is greater than {2},
            // because {2} is padded to {2,0}. The first differing level decides.
            for (int i = 0; i < maxLayerCount; i++)
            {
                if (copyList1[i] > copyList2[i])
                {
                    result = true;
                    break;
                }
                else if (copyList1[i] < copyList2[i])
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether the first list instance is greater or equal than the second one.
        /// </summary>
        /// <param name="list1">The first list.</param>
        /// <param name="list2">The second list.</param>
        /// <returns>
        /// <b>true</b> if <paramref name="list1"/> is greater or equal than <paramref name="list2"/>.
        /// <para><b>false</b> otherwise.</para>
        /// </returns>
        public static bool GreaterEqualThan(List<int> list1, List<int> list2)
        {
            bool result = false;

            // Equality is checked first because GreaterThan pads with zeros, while Equals compares
            // lengths; {1} against {1,0} is neither equal nor greater, so this returns false.
            if (Equals(list1, list2))
            {
                result = true;
            }
            else if (GreaterThan(list1, list2))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Checks whether the first list instance is smaller than the second one.
        /// </summary>
        /// <param name="list1">The first list.</param>
        /// <param name="list2">The second list.</param>
        /// <returns>
        /// <b>true</b> if <paramref name="list1"/> is smaller than <paramref name="list2"/>.
        /// <para><b>false</b> otherwise.</para>
        /// </returns>
        public static bool LessThan(List<int> list1, List<int> list2)
        {
            bool result = false;
            // Copies keep the caller's lists unpadded.
            List<int> copyList1 = new List<int>(list1);
            List<int> copyList2 = new List<int>(list2);

            int maxLayerCount = copyList1.Count > copyList2.Count ? copyList1.Count : copyList2.Count;
            EqualizeListLengths(copyList1, copyList2);

            // Mirrors GreaterThan: {1,9} is less than {2} because level 0 decides; {3} is less
            // than {3,1} because {3} is padded to {3,0}.
            for (int i = 0; i < maxLayerCount; i++)
            {
                if (copyList1[i] < copyList2[i])
                {
                    result = true;
                    break;
                }
                else if (copyList1[i] > copyList2[i])
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Checks whether the first list instance is smaller or equal than the second one.
        /// </summary>
        /// <param name="list1">The first list.</param>
        /// <param name="list2">The second list.</param>
        /// <returns>
        /// <b>true</b> if <paramref name="list1"/> is smaller or equal than <paramref name="list2"/>.
        /// <para><b>false</b> otherwise.</para>
        /// </returns>
        public static bool LessEqualThan(List<int> list1, List<int> list2)
        {
            bool result = false;

            // Same length rule as GreaterEqualThan, so {1} against {1,0} returns false.
            if (Equals(list1, list2))
            {
                result = true;
            }
            else if (LessThan(list1, list2))
            {
                result = true;
            }

            return result;
        }

        #endregion Methods 

        #region Methods (1) 

        // Private Methods (1) 

        /// <summary>
        /// Equalizes the lengths of the two lists.
        /// </summary>
        /// <param name="copyList1">The first list.</param>
        /// <param name="copyList2">The second list.</param>
        private static void EqualizeListLengths(List<int> copyList1, List<int> copyList2)
        {
            // On equal counts the second list is taken as the shorter one, and the else branch
            // then adds nothing.
            List<int> shortList = copyList1.Count < copyList2.Count ? copyList1 : copyList2;

            if (shortList == copyList1)
            {
                int sizeDifference = copyList2.Count - copyList1.Count;
                for (int i = 0; i < sizeDifference; i++)
                {
                    // Zero stands for a missing level, so a shorter numbering sorts before any
                    // longer one that continues it with positive numbers.
                    copyList1.Add(0);
                }
            }
            else
            {
                int sizeDifference = copyList1.Count - copyList2.Count;
                for (int i = 0; i < sizeDifference; i++)
                {
                    copyList2.Add(0);
                }
            }
        }

        #endregion Methods 
    }
}
