/*
 * Keeps the services registered for one kind, grouped by service type, and returns them ordered by
 * weight. Every read and write goes through _lock. AddService either appends a service to its
 * type's list or, when an aggregatable service arrives after the first one, merges it into the
 * existing service. The first query of a list sorts it once and freezes it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    internal class KindServiceContainer
    {
        public virtual IEnumerable<T> QueryService<T>() where T : class
        {
            lock (_lock)
            {
                return GetServiceList<T>()?.Items ?? Enumerable.Empty<T>();
            }
        }

        public virtual void AddService<T>(T service) where T : class
        {
            lock (_lock)
            {
                KindServiceList<T> list = GetServiceList<T>() ?? CreateServiceList<T>();
                // An aggregatable service joins the existing one instead of being listed. The
                // first service of a type is always added normally, even if it is aggregatable.
                var aggregatableService = service as IAggregateProcessServices<T>;
                if (aggregatableService != null && !list.IsEmpty)
                {
                    // Aggregation requires the list to hold exactly one entry, and that entry must
                    // implement IAggregateProcessServices<T> for the cast below.
                    Log.Assert(3629502078, list.Items.Count == 1, "Service aggregation error.");
                    var existingAggregatableService = (IAggregateProcessServices<T>)list.Items[0];
                    existingAggregatableService.Aggregate(service);
                    return;
                }
                list.Add(service);
            }
        }

        private class KindServiceList<T>
        {
            private List<T> _unsortedServices = new List<T>();
            private ReadOnlyCollection<T> _sortedServices;

            /// <summary>
            /// Before sorting, the count comes from the unsorted list. After sorting, that list is
            /// null and the sorted one is counted instead.
            /// </summary>
            public bool IsEmpty => (_unsortedServices?.Count ?? _sortedServices.Count) == 0;

            public IReadOnlyList<T> Items
            {
                get
                {
                    if (_sortedServices == null)
                    {
                        StableSortServicesDescendingByWeight();
                    }

                    return _sortedServices;
                }
            }

            public void Add(T service)
            {
                if (service is IWeightedService)
                {
                    throw new ArgumentException("Cannot register IWeightedService on kinds, try IWeightedKindService", nameof(service));
                }
                _unsortedServices.Add(service);
            }

            private void StableSortServicesDescendingByWeight()
            {
                // OrderBy is stable, so equal weights keep their registration order. For example,
                // weights 0.9, unweighted and 0.2 give keys -0.9, -0.5 and -0.2, and stay in that
                // order.
                _sortedServices = _unsortedServices.OrderBy(NegatedWeight).ToList().AsReadOnly();
                _unsortedServices = null;
            }

            private static double NegatedWeight(T service)
            {
                // negated so that higher weights sort first; services that are not weighted use the standard weight
                return -((service as IWeightedKindService)?.Weight ?? 0.5);
            }
        }

        private readonly Dictionary<Type, object> _serviceDictionary = new Dictionary<Type, object>();
        private readonly object _lock = new object();
        
        private KindServiceList<T> GetServiceList<T>()
        {
            object result;
            // A type with no registered service yields null, which QueryService turns into an
            // empty sequence.
            if (!_serviceDictionary.TryGetValue(typeof(T), out result))
            {
                return null;
            }

            return (KindServiceList<T>)result;
        }

        private KindServiceList<T> CreateServiceList<T>()
        {
            KindServiceList<T> serviceList = new KindServiceList<T>();
            _serviceDictionary.Add(typeof(T), serviceList);
            return serviceList;
        }
    }
}
