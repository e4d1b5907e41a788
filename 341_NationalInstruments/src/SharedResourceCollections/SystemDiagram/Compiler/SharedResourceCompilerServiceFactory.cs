/*
 * Supplies the compiler service for shared resources. The factory creates the service through
 * Host. The service's OnImportsSatisfied builds a MocPlugin from SharedResourceDfirGenerator and a
 * transaction filter, and MocPlugin returns null until that has run. On attach, the service gets
 * the registrar, runs the base attach, and then points the filter at the envoy's element. Detach
 * undoes these steps in reverse order. While the service is registered, its observer forwards
 * transaction changes for the associated envoy back into the service.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A model of computation compiler service factory for <see cref="SharedResourceCollection"/> objects.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("NationalInstruments.SharedResource.Moc")]
    [BindOnTargeted]
    internal class SharedResourceCompilerServiceFactory : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            // The service is built through Host rather than with new, and its MocPlugin is created
            // only in OnImportsSatisfied.
            return Host.CreateInstance<SharedResourceCompilerService>();
        }

        private sealed class SharedResourceCompilerService : CompilerService, IPartImportsSatisfiedNotification
        {
            private MocPlugin _mocPlugin;
            /// <summary>
            /// The plugin receives this same filter instance. Attach and detach update its
            /// AssociatedSharedResource, so the plugin always sees the current element.
            /// </summary>
            private readonly SharedResourceTransactionFilter _transactionFilter = new SharedResourceTransactionFilter();
            /// <summary>
            /// The observer holds a back reference to this service so it can forward transaction
            /// events.
            /// </summary>
            private readonly TransactionChangeObserver _observer;
            private ISystemDiagramProcessChangedObserverRegistrar _registrar;

            public SharedResourceCompilerService()
            {
                this._observer = new TransactionChangeObserver(this);
            }

            public void OnImportsSatisfied()
            {
                _mocPlugin = CreateMocPlugin();
            }

            private MocPlugin CreateMocPlugin()
            {
                var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                var translator = Host.GetSharedExportedValue<IMessageDescriptorTranslator>();

                // Resource DfirRoots use the function runtime type, so the collection compile
                // handler, which accepts only the collection runtime type, does not build them.
                return new DelegatingMocPlugin(Host,
                                               this,
                                               new SimpleMocReflectorFactory(scheduledActivityManager, translator),
                                               new SharedResourceDfirGenerator(Host.GetSharedExportedValue<IDfirBuilderRegistry>()),
                                               new MinimalMocTransformManagerFactory(scheduledActivityManager),
                                               _transactionFilter,
                                               DfirRootRuntimeType.FunctionType);
            }

            protected override MocPlugin MocPlugin => _mocPlugin;

            protected override void OnAttachedCore(Envoy associatedEnvoy)
            {
                // First() throws if no inherited registrar exists. The registrar is set before the
                // base attach and cleared after the base detach, so it is present for the whole
                // period in which register and unregister can use it.
                _registrar = this.AssociatedEnvoy.QueryInheritedService<ISystemDiagramProcessChangedObserverRegistrar>().First();
                base.OnAttachedCore(associatedEnvoy);
                // Until this runs, the filter rejects every item, because it passes items only
                // when AssociatedSharedResource is non-null.
                _transactionFilter.AssociatedSharedResource = associatedEnvoy.ReferenceElement;
            }

            protected override void OnDetachCore(Envoy associatedEnvoy)
            {
                // Clearing the filter first makes it reject every item during and after the base
                // detach.
                _transactionFilter.AssociatedSharedResource = null;
                base.OnDetachCore(associatedEnvoy);
                _registrar = null;
            }

            protected override void RegisterForTransactionStateChanged()
            {
                // The observer watches only the associated envoy.
                _registrar.AddObserver(
                        this._observer, AssociatedEnvoy.ToEnumerable(), .5);
            }

            protected override void UnregisterForTransactionStateChanged()
            {
                _registrar.RemoveObserver(this._observer);
            }

            #region Classes

            private class TransactionChangeObserver : IDependencyTargetExportChanged
            {
                public TransactionChangeObserver(SharedResourceCompilerService compilerService)
                {
                    this._compilerService = compilerService;
                }

                public System.Threading.Tasks.Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
                {
                    // When the service is not in a valid state, the change is dropped and nothing
                    // is forwarded.
                    if (_compilerService.IsCompilerServiceInValidState)
                    {
                        // Both lookups use First(), which throws if the exports data lacks the
                        // requested service.
                        var transactionManager = data.QueryService<TransactionManager>().First();
                        var transactionEventArgs = data.QueryService<TransactionEventArgs>().First();
                        _compilerService.SourceFileTransactionOccurred(transactionManager, transactionEventArgs);
                    }
                    // All of the work is synchronous, so an already completed task is returned.
                    return AsyncHelpers.CompletedTask;
                }

                private readonly SharedResourceCompilerService _compilerService;
            }

            #endregion
        }
    }
}
