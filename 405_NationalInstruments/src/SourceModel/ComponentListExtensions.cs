using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (362's numeric pointer model and 309's selector behaviors call it; declared nowhere): removes the
    /// components that match from a component list.
    /// </summary>
    public static class ComponentListExtensions
    {
        /// <summary>
        /// Removes every item that matches, from the end of the list towards its start, so the items before a removed
        /// one keep their positions while the list is walked.
        /// </summary>
        /// <typeparam name="T">The item type.</typeparam>
        /// <param name="list">The list.</param>
        /// <param name="match">Whether an item is removed.</param>
        public static void RemoveFromEndWhere<T>(this IList<T> list, Func<T, bool> match)
        {
            for (var index = list.Count - 1; index >= 0; index--)
            {
                if (match(list[index]))
                {
                    list.RemoveAt(index);
                }
            }
        }
    }
}
