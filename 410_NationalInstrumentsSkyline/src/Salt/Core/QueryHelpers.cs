using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Various helper methods for constructing queries.
    /// </summary>
    internal static class QueryHelpers
    {
        /// <summary>
        /// Creates the query filter out of a list of minion ids.
        /// Query filter looks like: "id=minion_id1 || id=minion_id2 || id=minion_id3".
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <returns>Query filter created out of minion ids. Returning empty string if the collection is empty or null.</returns>
        internal static string CreateQueryFilterFromListOfMinionIds(IEnumerable<string> ids)
        {
            // Each id is wrapped in double quotes without escaping. An empty collection yields an
            // empty string, the same as null.
            return ids == null ? string.Empty : string.Join(" || ", ids.Select(id => $"id=\"{id}\""));
        }
    }
}
