using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a service aggregator that delegates to another service aggregator
    /// when service queries are not satisfied by the primary aggregator.
    /// </summary>
    public sealed class ChainedServiceAggregator : IServiceAggregator, IQueryService
    {
        private readonly IServiceAggregator _primaryAggregator;
        private readonly IQueryService _secondaryQueryService;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="primaryAggregator">Parent service aggregator.  Services are attached and removed with this instance.</param>
        /// <param name="secondaryQueryService">Query service for which queries "chain" to (if primary parent aggregator doesn't have the service).</param>
        public ChainedServiceAggregator(IServiceAggregator primaryAggregator, IQueryService secondaryQueryService)
        {
            Verifier.VerifyArgumentIsNotNull(primaryAggregator, nameof(primaryAggregator));
            Verifier.VerifyArgumentIsNotNull(secondaryQueryService, nameof(secondaryQueryService));
            _primaryAggregator = primaryAggregator;
            _secondaryQueryService = secondaryQueryService;
        }

        ///<inheritdoc/>
        public void AttachService(object service)
        {
            // Every mutation goes to the primary aggregator only; the secondary query service is
            // read-only from here.
            _primaryAggregator.AttachService(service);
        }

        ///<inheritdoc/>
        public bool RemoveService(object service)
        {
            return _primaryAggregator.RemoveService(service);
        }

        ///<inheritdoc/>
        public int RemoveAll(Predicate<object> match)
        {
            return _primaryAggregator.RemoveAll(match);
        }

        ///<inheritdoc/>
        public void SetService<T>(object service) where T : class
        {
            _primaryAggregator.SetService<T>(service);
        }

        ///<inheritdoc/>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // Primary results come first, followed by the secondary ones. Both are always queried,
            // so duplicates across the two are possible.
            return ((IQueryService)_primaryAggregator).QueryService<T>().AppendedWith(_secondaryQueryService.QueryService<T>());
        }
    }
}
