/*
 * Stores services that IProcessServiceBuilder exports register for kinds, and answers per-kind
 * queries for them. The registry's strategy calls Build for each builder and hands it a
 * KindServiceBuilderHelper. The helper checks kind names against the builder's declared namespaces
 * and adds services to a KindServiceContainer keyed by one kind name or by a primary/secondary
 * pair. Each container keeps one list per service type, sorted by descending weight the first time
 * it is read. Queries for kinds without a container get a shared container that always yields
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    internal class KindServiceContainer
    {
        /// <summary>
        /// Maps a service type T to its KindServiceList&lt;T&gt; stored as object; every read and
        /// write happens under _lock.
        /// </summary>
        private readonly Dictionary<Type, object> _serviceDictionary = new Dictionary<Type, object>();
        private object _lock = new object();

        public virtual IEnumerable<T> QueryService<T>() where T : class
        {
            IEnumerable<T> result;
            lock (_lock)
            {
                // Reading Items may trigger the first sort, which therefore also runs inside the
                // lock; a type with no list yields an empty sequence.
                result = GetServiceList<T>()?.Items;
                result = result ?? Enumerable.Empty<T>();
            }
            return result;
        }

        public virtual void AddService<T>(T service) where T : class
        {
            lock (_lock)
            {
                var list = GetServiceList<T>() ?? CreateServiceList<T>();

                // If the service is actually an IAggregateServices, we dont have to add it to the list.
                // We can go ahead and aggregate it with any previously existing value.
                if (service is IAggregateProcessServices<T> && !list.IsEmpty)
                {
                    // The aggregating service is merged into the first entry rather than appended;
                    // the cast throws if that entry is not itself an IAggregateProcessServices<T>,
                    // and reading Items here sorts the list.
                    Log.Assert(3629502078u, list.Items.Count == 1, "Service aggregation error.");
                    ((IAggregateProcessServices<T>)list.Items[0]).Aggregate(service);
                }
                else
                {
                    // Add the new guy to the list.
                    list.Add(service);
                }
            }
        }

        private KindServiceList<T> GetServiceList<T>()
        {
            object list;
            if (!_serviceDictionary.TryGetValue(typeof(T), out list))
            {
                return null;
            }
            // The cast holds because CreateServiceList<T> is the only writer and always stores a
            // KindServiceList<T> under typeof(T).
            return (KindServiceList<T>)list;
        }

        private KindServiceList<T> CreateServiceList<T>()
        {
            var list = new KindServiceList<T>();
            // Dictionary.Add throws on a duplicate key, which is avoided because this runs only
            // after GetServiceList found no entry under the same lock.
            _serviceDictionary.Add(typeof(T), list);
            return list;
        }
        
        private class KindServiceList<T>
        {
            /// <summary>
            /// Exactly one of the two lists is non-null: the unsorted one until Items is first
            /// read, the sorted one afterwards.
            /// </summary>
            private List<T> _unsortedServices = new List<T>();
            private ReadOnlyCollection<T> _sortedServices;

            public bool IsEmpty
            {
                // Counts whichever list currently exists, so it works both before and after the
                // sort.
                get { return (_unsortedServices?.Count ?? _sortedServices.Count) == 0; }
            }

            public IReadOnlyList<T> Items
            {
                get
                {
                    if (_sortedServices == null)
                    {
                        // Sorting is deferred until the first read, so registration order is only
                        // fixed once a query happens.
                        StableSortServicesDescendingByWeight();
                    }

                    return _sortedServices;
                }
            }

            public void Add(T service)
            {
                if (service is IWeightedService)
                {
                    // Plain IWeightedService is rejected; only IWeightedKindService weights are
                    // read when sorting.
                    throw new ArgumentException("Cannot register IWeightedService on kinds, try IWeightedKindService", "service");
                }
                _unsortedServices.Add(service);
            }

            private void StableSortServicesDescendingByWeight()
            {
                // OrderBy is stable, so negating the weight gives highest weight first while ties
                // keep registration order; for A unweighted, B weighted 0.9 and C weighted 0.5,
                // the result is B, A, C.
                _sortedServices = _unsortedServices.OrderBy(NegatedWeight).ToList().AsReadOnly();
                _unsortedServices = null;
            }

            /// <summary>
            /// Services without IWeightedKindService count as weight 0.5, ranking above any
            /// weighted service below 0.5.
            /// </summary>
            private static double NegatedWeight(T service)
            {
                // Services that are not IWeightedKindService get a weight of 0.5.
                return -((service as IWeightedKindService)?.Weight ?? 0.5);
            }
        }
    }

    internal class KindServiceRegistry : KindServiceLookup
    {
        #region Fields

        private readonly ICompositionHost _host;
        private readonly GenericRegistry<KindServiceContainer> _registry;

        // A null kind service container for when GetContainer has no container
        private static readonly NullKindServiceContainer _nullKindServiceContainer = new NullKindServiceContainer();

        #endregion // Fields

        #region Construction

        public KindServiceRegistry(ICompositionHost host)
        {
            _host = host;
            // The strategy calls Build once for each IProcessServiceBuilder it registers, which
            // fills _registry with containers.
            var strategy = new GenericRegistrationStrategy<IProcessServiceBuilder>(host, Build);
            _registry = new GenericRegistry<KindServiceContainer>(strategy);
        }
        #endregion Construction

        #region Service Queries

        protected override IEnumerable<T> QueryLocalService<T>(KindInfo kind)
        {
            return GetContainer(kind).QueryService<T>();
        }

        protected override IEnumerable<T> QueryLocalService<T>(KindInfo primary, KindInfo secondary)
        {
            return GetContainer(primary, secondary).QueryService<T>();
        }

        /// <summary>
        /// Helper to select the container for a specific kind.
        /// </summary>
        private KindServiceContainer GetContainer(KindInfo kind)
        {
            // A kind with no registered services gets the shared null container, so queries return
            // an empty sequence instead of failing.
            return _registry.TryGetValue(kind.Name.InnerName, out var container)
                ? container
                : _nullKindServiceContainer;
        }

        /// <summary>
        /// Helper to select the container for a specific pair of kinds.
        /// </summary>
        private KindServiceContainer GetContainer(KindInfo primary, KindInfo secondary)
        {
            // Pairs are keyed in order, so a service registered for (A, B) is not found when
            // querying (B, A).
            return _registry.TryGetValue(primary.Name.InnerName, secondary.Name.InnerName, out var container)
                ? container
                : _nullKindServiceContainer;
        }

        #endregion Service Queries

        private void Build(IProcessServiceBuilder builder, IRegistrantCapabilities capabilities)
        {
            var builderHelper = new KindServiceBuilderHelper(this, capabilities.AssociatedNamespaces, _host.GetSharedExportedValue<ICurator>());
            builder.Build(builderHelper);

            // Helpers record only namespaces that are also declared, so this fails when a builder
            // declares a namespace without registering any service there; for example, declaring
            // {A, B} but registering only in A throws.
            if (!builderHelper.ReferencedNamespaces.SetEquals(capabilities.AssociatedNamespaces))
            {
                throw new InvalidOperationException("Cannot declare namespace and not register a service for a kind with that namespace.");
            }
        }

        private class NullKindServiceContainer : KindServiceContainer
        {
            /// <summary>
            /// Always empty, whatever services are asked for.
            /// </summary>
            public override IEnumerable<T> QueryService<T>()
            {
                return Enumerable.Empty<T>();
            }

            public override void AddService<T>(T service)
            {
                // The shared null container must stay empty, so additions throw.
                throw new NotSupportedException();
            }
        }

        private class KindServiceBuilderHelper : IProcessServiceBuilderHelper, IKindServiceBuilderHelper
        {
            /// <summary>
            /// Declared namespaces that actually received a registration, compared with the
            /// declared set after Build.
            /// </summary>
            public HashSet<string> ReferencedNamespaces { get; } = new HashSet<string>();

            private readonly string[] _associatedNamespaces;
            private readonly KindServiceRegistry _registry;
            private readonly ICurator _curator;

            public KindServiceBuilderHelper(KindServiceRegistry registry, IEnumerable<string> associatedNamespaces, ICurator curator)
            {
                _registry = registry;
                // Copied to an array so the caller's sequence is enumerated only once.
                _associatedNamespaces = associatedNamespaces.ToArray();
                _curator = curator;
            }

            public KindInfo GetKind<TKind>() where TKind:Kind
            {
                return _curator.GetKind<TKind>();
            }

            public void RegisterService<TService, TKind>(object service) where TService : class where TKind : Kind
            {
                RegisterService<TService>(KindUtilities.GetName<TKind>(), service);
            }

            public void RegisterService<T>(KindName kind, object service) where T : class
            {
                // The degenerate kind can never hold services.
                if (kind == KindInfo.DegenerateKind.Name)
                {
                    throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(kind));
                }

                // Single-kind registration requires the kind's own namespace to be declared by the
                // builder.
                if (!_associatedNamespaces.Contains(kind.NamespaceName))
                {
                    throw new ArgumentException("Cannot register a service for a kind that isn't in the builders declared namespaces.", nameof(kind));
                }

                ReferencedNamespaces.Add(kind.NamespaceName);

                // Get the pre-created container for this kind
                var container = GetContainer(kind);
                // The cast throws InvalidCastException when the service object is not a T.
                container.AddService<T>((T)service);
            }

            public void RegisterService<T>(KindInfo kind, object service) where T : class
            {
                RegisterService<T>(kind.Name, service);
            }

            public void RegisterServiceForDoubleDispatch<T>(KindName primaryKind, KindName secondaryKind, object service) where T : class
            {
                if (primaryKind == KindInfo.DegenerateKind.Name)
                {
                    throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(primaryKind));
                }

                if (secondaryKind == KindInfo.DegenerateKind.Name)
                {
                    throw new ArgumentException("Cannot register a service for a degenerate kind.", nameof(secondaryKind));
                }

                // Initialize to false.
                bool kindsInNamespace = false;

                // If either kind is in the namesspace, set true
                if (_associatedNamespaces.Contains(primaryKind.NamespaceName))
                {
                    // For double dispatch, one declared namespace among the two kinds is enough; a
                    // namespace that isn't declared is not recorded.
                    kindsInNamespace = true;
                    ReferencedNamespaces.Add(primaryKind.NamespaceName);
                }
                if (_associatedNamespaces.Contains(secondaryKind.NamespaceName))
                {
                    kindsInNamespace = true;
                    ReferencedNamespaces.Add(secondaryKind.NamespaceName);
                }

                // If neither kind is in the namespace, throw
                if (!kindsInNamespace)
                {
                    // Reached only when neither kind's namespace is declared by the builder.
                    throw new ArgumentException("Cannot register a service for a kind that doesn't belong to the builders associated namespaces.");
                }

                // Get the pre-created container for this kind
                var container = GetContainer(primaryKind, secondaryKind);
                container.AddService<T>((T)service);
            }

            /// <summary>
            /// A missing container is created and stored, so later registrations for the same kind,
            /// from this or another builder, add to the same container.
            /// </summary>
            private KindServiceContainer GetContainer(KindName kind)
            {
                // Merge extensions for concurrency.
                if (!_registry._registry.TryGetValueForMerge(kind.InnerName, out var container))
                {
                    // No existing container, create one and add to registry.
                    container = new KindServiceContainer();
                    _registry._registry.AddValue(kind.InnerName, container);
                }
                return container;
            }

            private KindServiceContainer GetContainer(KindName primaryKind, KindName secondaryKind)
            {
                // Merge extensions for concurrency.
                if (!_registry._registry.TryGetValueForMerge(primaryKind.InnerName, secondaryKind.InnerName, out var container))
                {
                    // No existing container, create one and add to registry.
                    container = new KindServiceContainer();
                    // The pair container is stored under the same primary-then-secondary order
                    // that GetContainer(primary, secondary) looks up.
                    _registry._registry.AddValue(primaryKind.InnerName, secondaryKind.InnerName, container);
                }

                return container;
            }
        }

    }
}
