using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A <see cref="ICreateFilteredTransactionCaches"/> implementation for creating 
    /// <see cref="SuperimpositionFilteredTransactionCache"/> instances.
    /// </summary>
    internal class SuperimpositionFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
    {
        /// <summary>
        /// Every cache this factory creates filters against this facade's root tree.
        /// </summary>
        private readonly IFacade _facade;

        /// <summary>
        /// Constructs a new instance of the <see cref="SuperimpositionFilteredTransactionCacheFactory"/> class.
        /// </summary>
        /// <param name="facade">The source model this factory is running on.</param>
        public SuperimpositionFilteredTransactionCacheFactory(IFacade facade)
        {
            _facade = facade;
        }

        #region ICreateFilteredTransactionCaches Members

        /// <summary>
        /// Gets the <see cref="System.Type"/> of the cache this factory will create.
        /// </summary>
        public Type Type => typeof(SuperimpositionFilteredTransactionCache);

        /// <summary>
        /// Creates an object of type <see cref="SuperimpositionFilteredTransactionCache"/>
        /// using the given list of transaction items.
        /// </summary>
        /// <param name="items">List of transaction items.</param>
        /// <param name="provider">The provider of filtered transactions.</param>
        /// <returns>An object of type <see cref="SuperimpositionFilteredTransactionCache"/>.</returns>
        public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
        {
            // The provider is unused; this cache depends only on the raw items.
            return new SuperimpositionFilteredTransactionCache(_facade, items);
        }

        #endregion
    }
}
