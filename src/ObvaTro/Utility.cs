/*
 * Compares two sequences as sets of equal length: they must have the same count, and each one's
 * distinct elements must all appear in the other, so {1,1,2} equals {1,2,2}.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ObvaTro
{
    public static class Utility
    {
        #region Array
        public static bool ContainsEquals<T>(this IEnumerable<T> list1, IEnumerable<T> list2)
        {
            return (list1.Count() == list2.Count() && !list1.Except(list2).Any() && !list2.Except(list1).Any());
        }
        #endregion
    }
}
