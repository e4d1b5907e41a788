using NationalInstruments.PackageManagement;
using System.Collections.Generic;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Static helper class to order the StoreItemInfo objects.
    /// </summary>
    internal static class VisaStoreItemOrdering
    {
        /// <summary>
        /// Ordering function: prioritize IVI names.
        /// </summary>
        public static readonly IComparer<StoreItemInfo> Comparer = Comparer<StoreItemInfo>.Create(CompareStoreItems);

        /// <summary>
        /// The match is case-sensitive and by substring, so any name containing "IVI" anywhere,
        /// such as "MyIVIDriver", counts and "ivi" does not.
        /// </summary>
        private const string IviName = "IVI";

        private static int CompareStoreItems(StoreItemInfo x, StoreItemInfo y)
        {
            // A null Name throws here; Contains also throws when either argument is null.
            int xRank = x.Name.Contains(IviName) ? 1 : 0;
            int yRank = y.Name.Contains(IviName) ? 1 : 0;
            // Ranks are 0 or 1, so the result is -1, 0 or 1 and cannot overflow; an IVI item
            // compares greater, e.g. IVI vs plain gives 1 - 0 = 1, and two IVI names compare
            // equal.
            return xRank - yRank;
        }
    }
}
