using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>Dependency representing a Name Control that uses a resource for export data.</summary>
    public class NameControlResourceDependency : Dependency
    {
        /// <summary>Creates a new <see cref="NameControlResourceDependency"/> for the given source.</summary>
        /// <param name="source">Source for dependency.</param>
        public NameControlResourceDependency(IQualifiedSource source) : base(source)
        {
            // Only sources that implement INameElement get an observer here; any other source gets
            // no resource-change callback unless one is registered explicitly.
            if (source is INameElement nameElement)
            {
                RegisterExportChangedObserver(nameElement.OnResourceChanged);
            }
        }

        /// <summary>Registers an export changed observer.</summary>
        /// <param name="onResourceChanged">Callback for when the dependency changes.</param>
        public void RegisterExportChangedObserver(Action<Envoy, ExportsChangedData> onResourceChanged)
        {
            // The observer captures the dependency's Element, so the callback is tied to that
            // element's rooted state and transaction manager rather than to the source passed in.
            RegisterExportChangedObserver(new DependencyObserver(Element, onResourceChanged));
        }

        /// <summary>Ensures that we have a compiler dependency to get invalidations from.</summary>
        [Obsolete("Name control resource dependencies should always have a compiler dependency.")]
        public bool DisableCompilerDependencyCreation { get; set; }

        /// <summary>Handles exports changes on the resource.</summary>
        private sealed class DependencyObserver : IDependencyTargetExportChanged
        {
            /// <summary>
            /// Element whose rooted state and transaction manager decide whether and how a resource
            /// change is applied.
            /// </summary>
            private readonly Element _element;
            private readonly Action<Envoy, ExportsChangedData> _onResourceChanged;

            /// <summary>Creates a new <see cref="DependencyObserver"/> for the given element.</summary>
            /// <param name="element">Element that is observing the resource.</param>
            /// <param name="onResourceChanged">Callback for when the resource has changed.</param>
            public DependencyObserver(Element element, Action<Envoy, ExportsChangedData> onResourceChanged)
            {
                _element = element;
                _onResourceChanged = onResourceChanged;
            }

            /// <inheritdoc/>
            public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
            {
                // If the name element being updated is not rooted, we have no presentation to update
                if (!_element.Rooted || !envoy.Rooted)
                {
                    // Changes arriving while either side is unrooted are dropped, not queued, so
                    // nothing replays them after rooting.
                    return AsyncHelpers.CompletedTask;
                }

                // Wait until the transaction has been notified to handle
                if (DeferredExportsChangedHandler.DeferHandling(this, envoy, data))
                {
                    // When handling is deferred the deferred handler owns this notification;
                    // running the update here too would apply it twice.
                    return AsyncHelpers.CompletedTask;
                }
                // The rooted check is repeated inside the transaction because either side can
                // become unrooted between scheduling and running the update.
                DependencyTargetExportChangedHelpers.TransactUpdateFromDependency(_element, envoy, data, _element.TransactionManager, "Updating name element from resource", () =>
                {
                    if (!_element.Rooted || !envoy.Rooted)
                    {
                        return;
                    }

                    // The same delegate runs now and again as a post-transaction side effect, so
                    // the callback must give the same result when run more than once.
                    Action updateAction = () => _onResourceChanged(envoy, data);
                    updateAction();
                    // Registered with this observer as owner so the update runs again after the
                    // transaction completes.
                    _element.TransactionManager.AttachAnonymousPostTransactionSideEffect(this, updateAction);
                });
                return AsyncHelpers.CompletedTask;
            }
        }
    }
}
