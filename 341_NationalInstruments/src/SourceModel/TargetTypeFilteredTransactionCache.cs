using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Add a cache based on underlying TransactionItemType for visual or semantic items.
    /// </summary>
    public class TargetTypeFilteredTransactionCache
    {
        private readonly List<TransactionItem> _items;

        private readonly Dictionary<Type, List<TransactionItem>> _cache =
            new Dictionary<Type, List<TransactionItem>>();

        /// <summary>
        /// Initializes a new instance of the TargetTypeFilteredTransactionCache class.
        /// </summary>
        /// <param name="items">The transaction items to filter.</param>
        public TargetTypeFilteredTransactionCache(IEnumerable<TransactionItem> items)
        {
            // Items are copied once, so later changes to the source sequence do not show in cached
            // results.
            _items = items.ToList();
        }

        /// <summary>
        /// Returns all items that match the target type.
        /// </summary>
        /// <returns>The items whose target element is of type T.</returns>
        public IEnumerable<TransactionItem> WhereTargetIsType<T>()
        {
            List<TransactionItem> results;
            // Results are cached by the exact type argument; querying a base type and a derived
            // type filters and stores twice.
            if (_cache.TryGetValue(typeof(T), out results))
            {
                return results;
            }

            results = _items.Where(item => item.TargetElement is T).ToList();
            _cache[typeof(T)] = results;
            return results;
        }
    }

    /// <summary>
    /// Factory for <see cref="TargetTypeFilteredTransactionCache"/> for use in <see cref="TransactionItemContainer"/>
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [System.ComponentModel.Composition.Export(typeof(ICreateFilteredTransactionCaches))]
    internal sealed class TargetTypeFilteredTransactionCacheFactory : ICreateFilteredTransactionCaches
    {
        public Type Type => typeof(TargetTypeFilteredTransactionCache);

        public object Create(IEnumerable<TransactionItem> items, IProvideFilteredTransactionCaches provider)
        {
            return new TargetTypeFilteredTransactionCache(items);
        }
    }
}
