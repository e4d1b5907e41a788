using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// <see cref="BatchRule"/> that executes the other <see cref="FilteredRule"/>s depending on the transaction queue
    /// as a whole.
    /// </summary>
    /// <remarks>
    /// Rules are registered by bucket. This rule ensures that for each bucket every
    /// <see cref="FilteredRule"/> marked as <see cref="FilteredRule.ShouldRunOnIntermediateTransactions"/>
    /// is run before any finalization rule.
    /// </remarks>
    public class MasterFilteredRule : BatchRule
    {
        private readonly PartiallyOrderedBucketSystem<FilteredRule> _bucketedRules;
        private readonly Dictionary<Type, ICreateFilteredTransactionCaches> _factories;
        /// <summary>
        /// Snapshot taken per transaction in InitializeForTransaction; ExecuteCore relies on it,
        /// and a rule registered in between throws a missing key there.
        /// </summary>
        private Dictionary<FilteredRule, bool> _runOnIntermediateTransactions;

        /// <summary>
        /// Initializes a new instance of the <see cref="MasterFilteredRule"/> class.
        /// </summary>
        /// <param name="buckets">The bucket layout for the rules in this rule.</param>
        public MasterFilteredRule(IEnumerable<IBucketFilteredRules> buckets)
        {
            _bucketedRules = new PartiallyOrderedBucketSystem<FilteredRule>(buckets);

            _factories = new Dictionary<Type, ICreateFilteredTransactionCaches>();
        }

        /// <summary>
        /// Registers a filtered rule.
        /// </summary>
        /// <param name="rule">The rule to register.</param>
        public void RegisterRule(FilteredRule rule)
        {
            _bucketedRules.AddBucketedItem(rule);
        }

        /// <summary>
        /// Registers a factory for creating transaction caches.
        /// </summary>
        /// <param name="factory">The factory to register.</param>
        public void RegisterFactory(ICreateFilteredTransactionCaches factory)
        {
            // Dictionary.Add throws if a second factory registers the same cache type.
            _factories.Add(factory.Type, factory);
        }

        #region BatchRule

        /// <inheritdoc />
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            var filteredTransactionCacheProvider = new FilteredTransactionCacheProvider(this, transactions, context);

            // GroupBy keeps first-seen order within each group, so bucket order survives inside
            // both partitions.
            var intermediateRulePartitioning = _bucketedRules.OrderedItems.
                GroupBy(rule => _runOnIntermediateTransactions[rule]).
                ToArray();
            var intermediateRules = intermediateRulePartitioning.
                FirstOrDefault(grouping => grouping.Key) ?? Enumerable.Empty<FilteredRule>();
            var finalRules = intermediateRulePartitioning.
                FirstOrDefault(grouping => !grouping.Key) ?? Enumerable.Empty<FilteredRule>();

            // All intermediate rules run before any final rule, whatever their bucket order.
            if (context.ShouldRunIntermediateRules)
            {
                foreach (var rule in intermediateRules)
                {
                    rule.Execute(filteredTransactionCacheProvider);
                }
            }

            if (context.ShouldRunFinalRules)
            {
                foreach (var rule in finalRules)
                {
                    rule.Execute(filteredTransactionCacheProvider);
                }
            }
        }

        /// <inheritdoc />
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            _runOnIntermediateTransactions = _bucketedRules.OrderedItems.ToDictionary(
                rule => rule,
                rule => rule.ShouldRunOnIntermediateTransactions);
            // Executes both at load and at commit.
            return ModelBatchRuleExecuteLevels.Load | ModelBatchRuleExecuteLevels.Commit;
        }

        #endregion

        // A provider of filtered transactions that can cache factory created transaction caches for future queries.
        // This ensures that only one transaction filter per type exists per master filtered transaction cache.
        private class FilteredTransactionCacheProvider : IProvideFilteredTransactionCaches
        {
            private readonly MasterFilteredRule _master;

            private readonly TransactionItem[] _items;
            private readonly Dictionary<Type, object> _caches = new Dictionary<Type, object>();

            public FilteredTransactionCacheProvider(MasterFilteredRule master, TransactionItemCollection items, IRuleExecuteContext context)
            {
                _master = master;
                // Copied once so every cache sees the same item snapshot.
                _items = items.ToArray();
                Context = context;
            }

            public IRuleExecuteContext Context { get; private set; }

            /// <summary>
            /// Returns null when no factory is registered for T; a result is cast to T and throws
            /// if the factory built another type.
            /// </summary>
            public T QueryFilter<T>() where T : class
            {
                if (_caches.TryGetValue(typeof(T), out var result))
                {
                    return (T)result;
                }

                if (_master._factories.TryGetValue(typeof(T), out ICreateFilteredTransactionCaches factory))
                {
                    result = factory.Create(_items, this);
                    // Added only after Create returns; a factory that queries its own type through
                    // this provider would recurse without end.
                    _caches.Add(typeof(T), result);
                    return (T)result;
                }

                return null;
            }
        }
    }
}
