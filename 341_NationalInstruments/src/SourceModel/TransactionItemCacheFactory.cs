/*
 * Builds, for one facade, a cached list of the transaction items whose target is system model
 * content in that facade's root tree. The factory reports the cache type and creates a new cache
 * from the given items on each call, without using the provider.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{

    public class SuperimpositionFilteredTransactionCache
    {
        private readonly List<TransactionItem> _items;

        public SuperimpositionFilteredTransactionCache(IFacade facade, IEnumerable<TransactionItem> items)
        {
            // The filter runs once and its result is copied into a list, so later changes to the
            // source sequence do not alter the cache.
            _items = items.Where(item => item.TargetElement is ISystemModelContent systemModelContent 
                && systemModelContent.GetTree() == facade.RootTree).ToList();
        }

        public IEnumerable<TransactionItem> TransactionItems => _items;
    }

    internal sealed class SuperimpositionFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
    {
        private readonly IFacade _facade;

        public SuperimpositionFilteredTransactionCacheFactory(IFacade facade)
        {
            _facade = facade;
        }

        public System.Type Type => typeof(SuperimpositionFilteredTransactionCache);

        public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
        {
            return new SuperimpositionFilteredTransactionCache(_facade, items);
        }
    }
}
