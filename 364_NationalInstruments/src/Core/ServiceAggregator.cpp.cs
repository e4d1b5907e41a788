using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Aggregator for services pertaining to an object.
    /// </summary>
    public class ServiceAggregator : IServiceAggregator, IQueryService
    {
        /// <summary>
        /// This stays null until the first AttachService or SetService, and QueryService and
        /// AttachedServices pass that null on as it is.
        /// </summary>
        private List<object> _services;

        private void InitServices()
        {
            if (_services == null)
            {
                _services = new List<object>();
            }
        }

        #region IQueryService

        /// <summary>
        /// Query for a service on an item.
        /// </summary>
        /// <typeparam name="T">Type of service to get.</typeparam>
        /// <returns>Query result.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // The aggregator itself is offered as the result only when it is a T; otherwise null
            // goes in alongside the service list.
            return new QueryResult<T>(this as T, _services);
        }

        #endregion IQueryService

        #region IServiceAggregator

        /// <summary>
        /// Attaches a service.
        /// </summary>
        /// <param name="service">The service to attach.</param>
        public void AttachService(object service)
        {
            InitServices();
            // Duplicates are detected with Equals, so two distinct but equal services are attached
            // only once.
            if (!_services.Contains(service))
            {
                _services.Add(service);
            }
        }

        /// <summary>
        /// Removes a service.
        /// </summary>
        /// <param name="service">The service to remove.</param>
        /// <returns>True if the service was removed, false otherwise.</returns>
        public bool RemoveService(object service)
        {
            return _services != null && _services.Remove(service);
        }

        /// <summary>
        /// Removes all services that match the predicate.
        /// </summary>
        /// <param name="match">The predicate identifying matching services.</param>
        /// <returns>The number of services removed.</returns>
        public int RemoveAll(Predicate<object> match)
        {
            if (_services != null)
            {
                return _services.RemoveAll(match);
            }
            return 0;
        }

        /// <summary>
        /// Sets the first service that can convert to the specified service type to the service specified.
        /// </summary>
        /// <typeparam name="T">Type of service.</typeparam>
        /// <param name="service">The service to set.</param>
        public void SetService<T>(object service) where T : class
        {
            InitServices();
            // Every attached service that is a T is removed first, so no earlier T survives the
            // call. A null service therefore just removes them.
            ListHelper.RemoveWhere<object>(_services, item => item is T);
            if (service != null)
            {
                _services.Add(service);
            }
        }

        /// <summary>
        /// Attaches the services attached to another aggregator (those not attached here already).
        /// </summary>
        /// <param name="other">The other aggregator.</param>
        public void CopyServicesFrom(ServiceAggregator other)
        {
            if (other?._services != null)
            {
                foreach (var service in other._services.ToArray())
                {
                    AttachService(service);
                }
            }
        }

        /// <summary>
        /// Clear all attached services.
        /// </summary>
        public void Clear()
        {
            if (_services != null)
            {
                _services.Clear();
            }
        }

        /// <summary>
        /// Gets an enumerable of all attached services.
        /// </summary>
        /// <value>An <see cref="IEnumerable{Object}"/> of attached services.</value>
        public IEnumerable<object> AttachedServices
        {
            // This is the live list, not a copy. It is null before anything is attached, and
            // attaching or removing while it is being enumerated throws.
            get { return _services; }
        }

        #endregion IServiceAggregator
    }
}
