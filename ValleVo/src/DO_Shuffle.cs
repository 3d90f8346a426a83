/*
 * Shuffles a list in place with the Fisher-Yates method, sharing one Random across all calls.
 * Lists with zero or one item are left untouched.
 */
using System.Collections.Generic;

namespace ValleVo
{
    /// <summary>
    /// Class to support phisher-yates shuffle algorithm.
    /// </summary>
    public static class DO_Shuffle
    {
        private static System.Random random = new System.Random();

        public static void ShuffleList<E>(IList<E> list)
        {
            if (list.Count > 1)
            {
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    var tmp = list[i];
                    // The index is drawn from 0 to i inclusive, so an item may stay where it is;
                    // at i = 0 the item swaps with itself.
                    var randomIndex = random.Next(i + 1);
                    list[i] = list[randomIndex];
                    list[randomIndex] = tmp;
                }
            }
        }
    }
}
