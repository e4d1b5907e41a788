/*
 * Runs the registered FilteredRules over a transaction batch in the order given by the bucket
 * system, sharing lazily built caches among them. InitializeForTransaction captures each rule's
 * ShouldRunOnIntermediateTransactions flag and must run before ExecuteCore, which splits the rules
 * by that captured flag. Each execution gets a fresh FilteredTransactionCacheProvider, which
 * builds at most one cache per requested type by calling the factory registered for that type.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A rule that handles state filtering.
    /// </summary>
    public class MasterFilteredRule : BatchRule
    {
        /// <summary>
        /// Gives the rule order used when executing.
        /// </summary>
        private readonly PartiallyOrderedBucketSystem<FilteredRule> _bucketedRules;
        /// <summary>
        /// Holds one factory per cache type; QueryFilter looks factories up here.
        /// </summary>
        private readonly Dictionary<System.Type, ICreateFilteredTransactionCaches> _factories;
        /// <summary>
        /// Snapshot taken by InitializeForTransaction; ExecuteCore indexes it directly, so every
        /// rule must be registered before that call.
        /// </summary>
        private Dictionary<FilteredRule, bool> _runOnIntermediateTransactions;

        /// <summary>
        /// Constructs a new instance of the <see cref="MasterFilteredRule"/> class.
        /// </summary>
        /// <param name="buckets">The buckets to start out with.</param>
        public MasterFilteredRule(IEnumerable<IBucketFilteredRules> buckets)
        {
            _bucketedRules = new PartiallyOrderedBucketSystem<FilteredRule>(buckets);
            _factories = new Dictionary<System.Type, ICreateFilteredTransactionCaches>();
        }

        /// <summary>
        /// Registers a new rule.
        /// </summary>
        /// <param name="rule">The rule to register.</param>
        public void RegisterRule(FilteredRule rule)
        {
            _bucketedRules.AddBucketedItem(rule);
        }

        /// <summary>
        /// Registers a new cache factory.
        /// </summary>
        /// <param name="factory">A factory for caches.</param>
        public void RegisterFactory(ICreateFilteredTransactionCaches factory)
        {
            // Dictionary.Add throws ArgumentException if a factory for the same Type is already
            // registered.
            _factories.Add(factory.Type, factory);
        }

        /// <inheritdoc/>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // A new provider for each execution keeps its caches from outliving this batch.
            FilteredTransactionCacheProvider provider = new FilteredTransactionCacheProvider(this, transactions, context);

            // GroupBy yields at most two groups and keeps OrderedItems order within each group. A
            // flag value that no rule has is replaced by an empty sequence.
            var rulesByIntermediate = _bucketedRules.OrderedItems.GroupBy(rule => _runOnIntermediateTransactions[rule]).ToArray();
            var runFinalRules = rulesByIntermediate.FirstOrDefault(grouping => grouping.Key) ?? Enumerable.Empty<FilteredRule>();
            var runNonFinalRules = rulesByIntermediate.FirstOrDefault(grouping => !grouping.Key) ?? Enumerable.Empty<FilteredRule>();
            // Rules whose captured flag is true run when the context asks for intermediate rules.
            if (context.ShouldRunIntermediateRules)
            {
                foreach (var rule in runFinalRules)
                {
                    rule.Execute(provider);
                }
            }

            // Rules whose captured flag is false run when the context asks for final rules; both
            // groups run if both levels are requested.
            if (context.ShouldRunFinalRules)
            {
                foreach (var rule in runNonFinalRules)
                {
                    rule.Execute(provider);
                }
            }
        }

        /// <inheritdoc/>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Rules registered after this call have no entry here, so ExecuteCore would throw
            // KeyNotFoundException for them.
            _runOnIntermediateTransactions = _bucketedRules.OrderedItems.ToDictionary(rule => rule, rule => rule.ShouldRunOnIntermediateTransactions);
            return ModelBatchRuleExecuteLevels.AllLevels;
        }

        private class FilteredTransactionCacheProvider : IProvideFilteredTransactionCaches
        {
            private readonly MasterFilteredRule _master;
            private readonly TransactionItem[] _items;
            private readonly Dictionary<System.Type, object> _caches = new Dictionary<System.Type, object>();

            public FilteredTransactionCacheProvider(MasterFilteredRule master, TransactionItemCollection items, IRuleExecuteContext context)
            {
                _master = master;
                // Copies the items once, so every factory sees the same array.
                _items = items.ToArray();
                Context = context;
            }

            public IRuleExecuteContext Context { get; private set; }

            public T QueryFilter<T>() where T : class
            {
                // The first query for T builds the cache and stores it; later queries for T in
                // this execution return the same object.
                if (_caches.TryGetValue(typeof(T), out object ret))
                {
                    return (T)ret;
                }

                if (_master._factories.TryGetValue(typeof(T), out ICreateFilteredTransactionCaches factory))
                {
                    // The factory receives this provider, so a cache can query other caches while
                    // being built.
                    ret = factory.Create(_items, this);
                    _caches.Add(typeof(T), ret);
                    return (T)ret;
                }

                // Returns null when no factory is registered for T.
                return null;
            }
        }
    }
}
