using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Represents a classic file or group converted during classic conversion,
    /// providing more detailed information about the files or groups which are
    /// part of conversion.
    /// </summary>
    public class ConvertedProjectItem : IServiceAggregator, IQueryService
    {
        private readonly ServiceAggregator _serviceAggregator = new ServiceAggregator();

        /// <summary>
        /// Constructs a new instance of <see cref="ConvertedProjectItem"/>
        /// </summary>
        /// <param name="parent">the parent group, or <c>null</c> if none exists</param>
        public ConvertedProjectItem(ConvertedProjectItem parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Gets all the ancestors of this instance, including itself.
        /// </summary>
        public IEnumerable<ConvertedProjectItem> SelfAndAncestors
        {
            get
            {
                // Yields this item first, then each parent in turn up to the root.
                var current = this;
                while (current != null)
                {
                    yield return current;
                    current = current.Parent;
                }
            }
        }

        /// <summary>
        /// Gets the parent group of this instance, or <c>null</c> if it has no parent.
        /// </summary>
        public ConvertedProjectItem Parent { get; private set; }

        /// <inheritdoc />
        public virtual void AttachService(object service)
        {
            _serviceAggregator.AttachService(service);
        }

        /// <inheritdoc />
        public bool RemoveService(object service)
        {
            return _serviceAggregator.RemoveService(service);
        }

        /// <inheritdoc />
        public int RemoveAll(Predicate<object> match)
        {
            return _serviceAggregator.RemoveAll(match);
        }

        /// <inheritdoc />
        public void SetService<T>(object service) where T : class
        {
            _serviceAggregator.SetService<T>(service);
        }

        /// <inheritdoc />
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            // Returns no value of its own; the result carries only the aggregator to search.
            return new QueryResult<T>(default(T), _serviceAggregator);
        }
    }
}
