using System.Collections.Generic;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Class for ordering store items listed by UI.
    /// </summary>
    internal static class VisaStoreItemOrdering
    {
        /// <summary>
        /// Comparer for VISA store items.
        /// </summary>
        public static readonly IComparer<StoreItemInfo> Comparer =
            Comparer<StoreItemInfo>.Create(CompareStoreItems);

        /// <summary>
        /// Compares two store items to determine their order.
        /// </summary>
        /// <param name="x">The first store item.</param>
        /// <param name="y">The second store item.</param>
        /// <returns>An integer that indicates the relative order of the store items being compared.</returns>
        private static int CompareStoreItems(StoreItemInfo x, StoreItemInfo y)
        {
            // Contains is ordinal and case-sensitive, so only names holding "IVI" in upper case
            // count; "Ivi" does not.
            var xIsIvi = x.Name.Contains(IviName)
                ? 1
                : 0;
            var yIsIvi = y.Name.Contains(IviName)
                ? 1
                : 0;
            // Yields -1, 0 or 1: items without "IVI" sort before items with it, and items in the
            // same group compare equal, so their relative order depends on the sort algorithm
            // used.
            return xIsIvi - yIsIvi;
        }

        private const string IviName = "IVI";
    }
}
