/*
 * Keeps two registries of observers and drives them from each transaction-state change.
 * Export-changed observers are keyed by envoy, and resource-parenting observers are keyed by kind.
 * Each semantic transaction on the root tree, or on content with no owner, is examined. An
 * ownership-change item notifies the resource-parenting observers of the element and of every
 * descendant, with add and delete swapped on undo. Every examined item can mark its element's
 * envoy, and each marked envoy that has observers is notified once with one shared
 * ExportsChangedData. Observers run in descending priority, and wrapper equality ignores priority,
 * so removal matches by observer alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Factory to create instances of <see cref="SystemDiagramModelObserverService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IResourceParentingRegistrar))]
    [ProvidedInterface(typeof(ISystemDiagramProcessChangedObserverRegistrar))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [ImmediateBind]
    sealed class SystemDiagramModelObserverServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new SystemDiagramModelObserverService();
        }
    }

    /// <summary>
    /// A service that tracks additions/removals of external resources from the diagram
    /// and invokes call back handlers.
    /// </summary>
    public sealed class SystemDiagramModelObserverService : TransactionStateChangedEnvoyService, ISystemDiagramProcessChangedObserverRegistrar, IResourceParentingRegistrar
    {
        /// <summary>
        /// An envoy's entry is created on first registration and deleted by RemoveObserver once its
        /// set becomes empty, so any present key has at least one observer.
        /// </summary>
        private readonly Dictionary<Envoy, HashSet<DependencyTargetExportChangedObserver>> _exportChangedObservers = new Dictionary<Envoy, HashSet<DependencyTargetExportChangedObserver>>();
        /// <summary>
        /// Lookups walk up the BaseKind chain, so an observer registered for a base kind also hears
        /// about content of derived kinds.
        /// </summary>
        private readonly Dictionary<KindInfo, HashSet<ResourceParentingObserver>> _resourceParentingObservers = new Dictionary<KindInfo, HashSet<ResourceParentingObserver>>();

        /// <summary>
        /// Abstract class for observers with priorities, mostly used for computing hashing and equality.
        /// </summary>
        /// <typeparam name="T">A observer type</typeparam>
        abstract class ObserverWithPriority<T> : IEquatable<ObserverWithPriority<T>>
        {
            private readonly T _observer;
            private readonly double _priority;
            protected ObserverWithPriority(T observer, double priority)
            {
                _observer = observer;
                _priority = priority;
            }

            protected T Observer => _observer;
            public double Priority => _priority;

            /// <summary>
            /// Equality and hashing use only the wrapped observer. Two wrappers around the same
            /// observer are therefore equal even with different priorities, which lets
            /// RemoveObserver find a wrapper using a probe built with the default priority.
            /// </summary>
            public bool Equals(ObserverWithPriority<T> other)
            {
                return EqualityComparer<T>.Default.Equals(Observer, other.Observer);
            }

            public override bool Equals(object obj)
            {
                if (obj == null) { return false; }
                return obj is ObserverWithPriority<T> priority && Equals(priority);
            }

            public override int GetHashCode()
            {
                return EqualityComparer<T>.Default.GetHashCode(Observer);
            }
        }

        [System.Diagnostics.DebuggerDisplay("ResourceParentingObserver, Priority = {Priority}, RealObserver = {Observer}")]
        private sealed class ResourceParentingObserver : ObserverWithPriority<IResourceParentingObserver>, IResourceParentingObserver
        {
            /// <summary>
            /// The default 0.5 matters only for removal probes, because priority takes no part in
            /// equality.
            /// </summary>
            public ResourceParentingObserver(IResourceParentingObserver observer, double priority = 0.5) : base(observer, priority)
            {
            }

            public void OnResourceParenting(ISystemModelContent content, OwnerComponentChangeType changeType)
            {
                Observer.OnResourceParenting(content, changeType);
            }
        }

        [System.Diagnostics.DebuggerDisplay("DependencyTargetExportChangedObserver, Priority = {Priority}, RealObserver = {Observer}")]
        private sealed class DependencyTargetExportChangedObserver : ObserverWithPriority<IDependencyTargetExportChanged>, IDependencyTargetExportChanged
        {
            /// <summary>
            /// The default 0.5 matters only for removal probes, because priority takes no part in
            /// equality.
            /// </summary>
            public DependencyTargetExportChangedObserver(IDependencyTargetExportChanged observer, double priority = 0.5) : base(observer, priority)
            {
            }

            public System.Threading.Tasks.Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                return Observer.OnExportsChangedAsync(envoy, data);
            }
        }

        /// <inheritdoc />
        public void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<Envoy> envoys, double priority)
        {
            // A null envoy list registers nothing. One wrapper instance is shared by every listed
            // envoy.
            if (envoys != null)
            {
                var envoyObserver = new DependencyTargetExportChangedObserver(observer, priority);
                foreach (var envoy in envoys)
                {
                    if (!_exportChangedObservers.TryGetValue(envoy, out var subscriberSet))
                    {
                        subscriberSet = new HashSet<DependencyTargetExportChangedObserver>();
                        _exportChangedObservers[envoy] = subscriberSet;
                    }
                    // HashSet.Add ignores an observer that is already registered for this envoy,
                    // so registering it again with a new priority keeps the first priority.
                    subscriberSet.Add(envoyObserver);
                }
            }
        }

        /// <inheritdoc />
        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
            // Emptied keys are collected and removed after the loop, because removing from a
            // Dictionary while enumerating it throws.
            var emptyEntries = new List<Envoy>();

            // The probe's priority is irrelevant, because equality compares only the wrapped
            // observer.
            var envoyObserver = new DependencyTargetExportChangedObserver(observer, 0.5);

            foreach (var (envoy, handlerSet) in _exportChangedObservers)
            {
                if (handlerSet.Remove(envoyObserver) && handlerSet.Count == 0)
                {
                    emptyEntries.Add(envoy);
                }
            }

            foreach (var envoy in emptyEntries)
            {
                _exportChangedObservers.Remove(envoy);
            }
        }
        /// <inheritdoc />
        protected override void HandleTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Returns before the facade lookup and transaction scan when nobody is listening.
            if (_exportChangedObservers.Count == 0 && _resourceParentingObservers.Count == 0)
            {
                return;
            }

            // The facade is reached through the associated envoy's reference definition. The
            // verification enforces that it is non-null whenever observers exist.
            var facade = (AssociatedEnvoy.ReferenceDefinition as ISystemModelFacadeProvider<IFacade>)?.SystemModelFacade as IEnvoyFacade;
            Verifier.VerifyValueIsNotNull(facade, nameof(facade));

            // A set, so an envoy touched by several items in one event is notified only once.
            var transactedProcessEnvoys = new HashSet<Envoy>();

            var semanticTransactionItems = e.Transactions.Where(t => IsSemanticSystemModelTransaction(t, facade));

            foreach (var transactionItem in semanticTransactionItems)
            {
                var element = (ISystemModelContent)transactionItem.TargetElement;

                if (transactionItem is OwnerComponentTransactionItem valueTransaction)
                {
                    // On undo, a ChildAdded item is reported as ChildDeleted and the reverse,
                    // matching what actually happened to the model.
                    var changeType = InvertChangeTypeIfUndo(valueTransaction.ChangeType, e.Reason);
                    NotifyResourceParentingObservers(element, changeType);
                }

                // This runs for every semantic item, not only ownership changes, so any edit can
                // trigger export notification for its envoy.
                var transactedProcessEnvoy = facade.GetAssociatedEnvoy(element);
                if (transactedProcessEnvoy != null && _exportChangedObservers.ContainsKey(transactedProcessEnvoy))
                {
                    transactedProcessEnvoys.Add(transactedProcessEnvoy);
                }
            }
            if (transactedProcessEnvoys.Count > 0)
            {
                // Built once per event and shared by all notified envoys. It carries the
                // transaction manager and the event args as attached services.
                ExportsChangedData exportsChangedData = CreateExportsChangedData((ITransactionManager)sender, e);
                NotifyExportChangedObservers(transactedProcessEnvoys, exportsChangedData);
            }
        }

        private void NotifyResourceParentingObservers(ISystemModelContent content, OwnerComponentChangeType changeType)
        {
            // Example: deleting an element with two child elements checks three elements, each
            // against observers for its own kind and base kinds.
            foreach (var contentElement in content.SelfAndDescendantContent)
            {
                if (TryGetResourceParentingObservers(contentElement.Kind, out var observers))
                {
                    // Example: the resource cache's observer at priority 1 runs before one at 0.5.
                    foreach (var observer in observers.OrderByDescending(obs => obs.Priority))
                    {
                        observer.OnResourceParenting(contentElement, changeType);
                    }

                }
            }
        }

        private void NotifyExportChangedObservers(HashSet<Envoy> transactedProcessEnvoys, ExportsChangedData data)
        {
            foreach (var changedEnvoy in transactedProcessEnvoys)
            {
                if (_exportChangedObservers.TryGetValue(changedEnvoy, out var envoyObservers))
                {
                    foreach (var observer in envoyObservers.OrderByDescending(obs => obs.Priority))
                    {
                        // The returned task is not awaited. A higher-priority observer's
                        // asynchronous work may still be running when the next observer is called,
                        // so priority orders only the start of each call.
                        AsyncHelpers.IgnoreAwait(observer.OnExportsChangedAsync(changedEnvoy, data));
                    }
                }
            }
        }

        private bool IsSemanticSystemModelTransaction(TransactionItem transactionItem, IFacade facade)
        {
            var content = transactionItem.TargetElement as SystemModelContent;
            // Requires the Semantic hint and SystemModelContent that is either in the facade's
            // root tree or has no owner. Items from other trees are ignored.
            return transactionItem.Hints.Has(TransactionHints.Semantic) && content != null && (content.Tree == facade.RootTree || content.Owner == null);
        }

        private ExportsChangedData CreateExportsChangedData(ITransactionManager transactionManager, TransactionEventArgs eventArgs)
        {
            // Use create for property change since we don't know what exports are changed at this point.
            var exportsChangedData = ExportsChangedData.CreateForPropertyChange(Enumerable.Empty<string>());
            exportsChangedData.AttachService(transactionManager);
            exportsChangedData.AttachService(eventArgs);
            return exportsChangedData;
        }

        /// <inheritdoc/>
        public void AddObserver(IResourceParentingObserver observer, KindInfo kind, double priority)
        {
            // The set for a kind is created on first registration.
            if (!_resourceParentingObservers.TryGetValue(kind, out var observerSet))
            {
                observerSet = new HashSet<ResourceParentingObserver>();
                _resourceParentingObservers[kind] = observerSet;
            }
            // An observer already registered for this kind keeps its original priority, because
            // the set treats the new wrapper as a duplicate.
            observerSet.Add(new ResourceParentingObserver(observer, priority));
        }

        /// <inheritdoc/>
        public void RemoveObserver(IResourceParentingObserver observer)
        {
            var emptyEntries = new List<KindInfo>();
            // The probe uses the default priority, which equality ignores.
            var resourceParentingObserver = new ResourceParentingObserver(observer);
            foreach (var entry in _resourceParentingObservers)
            {
                if (entry.Value.Remove(resourceParentingObserver) &&
                    entry.Value.Count == 0)
                {
                    emptyEntries.Add(entry.Key);
                }
            }

            foreach (var kind in emptyEntries)
            {
                _resourceParentingObservers.Remove(kind);
            }
        }

        private bool TryGetResourceParentingObservers(KindInfo kind, out HashSet<ResourceParentingObserver> observers)
        {
            observers = null;
            // Example: kind D derives from B, with {x} registered on D and {x, y} on B. The walk
            // yields {x, y}, and x appears once. The first set is copied so that AddRange never
            // modifies a registry set.
            for (KindInfo k = kind; k != null; k = k.BaseKind)
            {
                if (_resourceParentingObservers.TryGetValue(k, out HashSet<ResourceParentingObserver> resourceParentingObservers))
                {
                    if (observers != null)
                    {
                        observers.AddRange(resourceParentingObservers);
                    }
                    else
                    {
                        observers = new HashSet<ResourceParentingObserver>(resourceParentingObservers);
                    }
                }
            }
            // Reports false when no kind in the chain has observers, so callers skip the element.
            return observers != null && observers.Count > 0;
        }

        /// <summary>
        /// Inverts ownership change type when a transaction is undone.
        /// </summary>
        /// <param name="changeType">The change type of the transaction.</param>
        /// <param name="reason">Reason why transaction was initiated.</param>
        private OwnerComponentChangeType InvertChangeTypeIfUndo(OwnerComponentChangeType changeType, TransactionChangeReason reason)
        {
            // Other change types, and all types when the reason is not Undo, pass through
            // unchanged.
            OwnerComponentChangeType result = changeType;
            if (reason == TransactionChangeReason.Undo)
            {
                switch (changeType)
                {
                    case OwnerComponentChangeType.ChildAdded:
                        result = OwnerComponentChangeType.ChildDeleted;
                        break;
                    case OwnerComponentChangeType.ChildDeleted:
                        result = OwnerComponentChangeType.ChildAdded;
                        break;
                }
            }
            return result;
        }
    }
}
