using NationalInstruments.Restricted.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Factory class used to create instances of SystemModelOwnerChangeFilteredTransactionCache.
    /// </summary>
    internal sealed class SystemModelOwnerChangeFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
    {
        #region ICreateFilteredTransactionCaches Members

        /// <summary>
        /// The type of the Cache.
        /// </summary>
        public Type Type
        {
            get { return typeof(SystemModelOwnerChangeFilteredTransactionCache); }
        }

        /// <summary>
        /// Create an instance of the cache Quries the Caches required.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="provider">The provider.</param>
        public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
        {
            // items is not used; the cache only reads owner changes from the superimposition
            // cache.
            return new SystemModelOwnerChangeFilteredTransactionCache(provider);
        }

        #endregion
    }
}
