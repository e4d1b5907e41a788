using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Caches all transaction items that target system model content. Rules that listen to this cache
    /// can expect <see cref="TransactionItem.TargetElement"/> to be a system model content object.
    /// </summary>
    public class SuperimpositionFilteredTransactionCache
    {
        private readonly List<TransactionItem> _items;

        /// <summary>
        /// Constructs a new instance of the <see cref="SuperimpositionFilteredTransactionCache"/> class.
        /// </summary>
        /// <param name="facade">The source model this cache is running on.</param>
        /// <param name="items">The list of transaction items.</param>
        public SuperimpositionFilteredTransactionCache(IFacade facade, IEnumerable<TransactionItem> items)
        {
            // Keeps only items whose target is system model content in the facade's root tree;
            // items from other trees are dropped. Filtered once, at construction.
            _items = items.Where(item => item.TargetElement is ISystemModelContent &&
                (item.TargetElement as ISystemModelContent).GetTree() == facade.RootTree).ToList();
        }

        /// <summary>
        /// Gets the transaction items filtered by the cache. 
        /// </summary>
        public IEnumerable<TransactionItem> TransactionItems => _items;
    }
}
