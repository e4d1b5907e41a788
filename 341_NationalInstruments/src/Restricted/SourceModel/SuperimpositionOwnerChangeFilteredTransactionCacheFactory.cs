using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A <see cref="ICreateFilteredTransactionCaches"/> implementation for creating 
    /// <see cref="SuperimpositionOwnerChangeFilteredTransactionCache"/> instances.
    /// </summary>
    internal class SuperimpositionOwnerChangeFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
    {
        /// <summary>
        /// Passed to each created cache together with the provider.
        /// </summary>
        private readonly IFacade _facade;
        /// <summary>
        /// Constructs a new instance of the 
        /// <see cref="SuperimpositionOwnerChangeFilteredTransactionCacheFactory"/> class.
        /// </summary>
        /// <param name="facade">The source model this factory is running on.</param>
        public SuperimpositionOwnerChangeFilteredTransactionCacheFactory(IFacade facade)
        {
            _facade = facade;
        }

        #region ICreateFilteredTransactionCaches Members

        /// <summary>
        /// Gets the <see cref="Type"/> of the cache this factory will create.
        /// </summary>
        public Type Type => typeof(SuperimpositionOwnerChangeFilteredTransactionCache);

        /// <summary>
        /// Creates an object of type 
        /// <see cref="SuperimpositionOwnerChangeFilteredTransactionCache"/>.
        /// </summary>
        /// <param name="items">List of transaction items.</param>
        /// <param name="provider">The provider of filtered transactions.</param>
        /// <returns>
        /// An object of type <see cref="SuperimpositionOwnerChangeFilteredTransactionCache"/>.
        /// </returns>
        public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
        {
            // Ignores the raw items and hands over the provider, so this cache builds on other
            // filtered caches from the same provider.
            return new SuperimpositionOwnerChangeFilteredTransactionCache(_facade, provider);
        }

        #endregion
    }
}
