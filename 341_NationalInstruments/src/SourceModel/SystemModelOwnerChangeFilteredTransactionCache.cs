using System.Collections.Generic;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The FilteredTransactionCache used to cache SystemModel specific changes, before asking the platform for them. (Changes are not specific to SystemModel)
    /// </summary>
    public class SystemModelOwnerChangeFilteredTransactionCache
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelOwnerChangeFilteredTransactionCache"/> class. This is the constructor used by the platform.
        /// </summary>
        /// <param name="provider">The provider.</param>
        public SystemModelOwnerChangeFilteredTransactionCache(IProvideFilteredTransactionCaches provider)
        {
            // Create the SystemModel caches.
            Changes = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;
        }

        /// <summary>
        /// Gets the changes.
        /// </summary>
        public IEnumerable<OwnerChange<ISystemModelContent,ISystemModelContent>> Changes { get;}
    }
}
