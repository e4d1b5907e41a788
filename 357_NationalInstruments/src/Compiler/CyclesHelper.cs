using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Core;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Defines extension methods for comparing and printing dependency cycles.
    /// This class is for internal use only. Compatibility is not guaranteed, and the API may 
    /// change at any time.
    /// </summary>
    public static class CyclesHelper
    {
        /// <summary>
        /// Determines whether list1 and list2 are essentially the same by starting the search of isomorphism at the first element.
        /// </summary>
        public static bool RotationallyEqual(this
             List<DependentSourceItem> list1, List<DependentSourceItem> list2)
        {
            // Two null lists are equal; a null list and a non-null one are not.
            if (list1 == null)
                return list2 == null;
            if (list2 == null)
                return false;

            int count = list1.Count;
            if (list2.Count != count)
                return false;

            // Two empty lists count as equal.
            if (count == 0)
                return true;

            var firstOther = list2.First();
            // Aligns list2's first item with its match in list1. For list1 {A,B,C} and list2
            // {B,C,A}, the offset is 1.
            int offset = list1.FindIndex(item => item.RotationalCompare(firstOther));
            if (offset < 0) return false;

            int i1 = offset;
            int i2 = 0; // list2 starts at 0 always, because we are passed a reshuffled version of the list.

            // Compares list1 from the offset to its end against the start of list2: B=B and C=C in
            // the example.
            while (i1 < count)
            {
                if (!list2[i2].RotationalCompare(list1[i1])) return false;
                i1++;
                i2++;
            }

            // Wraps around: list1 items before the offset are compared backwards with the tail of
            // list2, so A matches list2's last A.
            if (offset > 0)
            {
                int j1 = offset - 1;
                int j2 = count - 1;

                while (j1 >= 0)
                {
                    if (!list2[j2].RotationalCompare(list1[j1])) return false;

                    j1--;
                    j2--;
                }
            }

            return true;
        }

        /// <summary>
        /// Similar to the default <see cref="System.Object.ToString"/>, representing list.
        /// When starting at firstElement and iterating to the next element in the list (cyclically),
        ///  prepending  "{" and   appending "}",
        /// as well as comma and space between each element.
        /// </summary>
        /// <param name="list">List to call ToString on</param>
        /// <param name="firstElement">The starting point in list as defined by rotational comparison. This element must
        /// exist in the list, otherwise, an <see cref="ArgumentException"/> is thrown.</param>
        public static string RotationalToString(this List<DependentSourceItem> list,
            DependentSourceItem firstElement)
        {
            Verifier.VerifyArgumentIsNotNull(list, "list");

            // The first item that matches rotationally is the start, so duplicates begin at their
            // earliest match.
            int index = list.FindIndex(item => item.RotationalCompare(firstElement));
            if (index < 0)
                throw ExceptionGenerator.ArgumentOutOfRangeMessage("firstElement", "Element is not found in the given list. Cannot ToString() the list from an invalid starting item.");

            var sb = new StringBuilder("{");

            // Rotates so the output starts at the found item. For {A,B,C} starting at B this
            // prints "{B, C, A}".
            foreach (var item in list.Skip(index).Concat(list.Take(index)))
            {
                sb.Append(item);
                sb.Append(", ");
            }

            // Safe only because a successful lookup means the list has at least one item, so a
            // trailing separator always exists.
            sb.Length -= 2; // Remove last ", "
            sb.Append('}');

            return sb.ToString();
        }

    }
}
