using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Helpers of the VI compare wrappers.
    /// </summary>
    internal static class VICompareUtilityFunctions
    {
        /// <summary>
        /// Joins the items into one comma-separated sequence; an item with no text is shown with the blank template.
        /// </summary>
        internal static string BuildStringSequences(IEnumerable<string> items, string blankTemplate)
        {
            return string.Join(", ", items.Select(item => string.IsNullOrEmpty(item) ? blankTemplate : item));
        }
    }
}
