/*
 * Supplies a compiler service for shared resources and keeps it compiling as its source changes.
 * The factory creates a private service through the Host, and once imports are satisfied that
 * service builds its MocPlugin. The plugin combines a reflector factory, a DFIR generator, a
 * transform manager factory and a transaction filter. Attaching points the filter at the envoy's
 * reference element and looks up an inherited registrar. Registering adds a nested observer that
 * passes each transaction notification to SourceFileTransactionOccurred while the service is in a
 * valid state.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MetaDiagram.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.DfirBuilder;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SharedResourceCollections.SystemDiagram.Compiler
{
    [PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword(BindingKeywordName)]
    [BindOnTargeted]
    internal class SharedResourceCompilerServiceFactory : EnvoyServiceFactory       // Unsealed for inheritance
    {
        /// <summary>
        /// Instance of the shared resource compiler service binding keyword.
        /// </summary>
        public static readonly BindingKeyword BindingKeyword = new BindingKeyword(BindingKeywordName);
        
        /// <summary>
        /// The binding keyword name.
        /// </summary>
        public const string BindingKeywordName = "NationalInstruments.SharedResource.Moc";

        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SharedResourceCompilerService>();
        }
        
        private sealed class SharedResourceCompilerService : CompilerService, IPartImportsSatisfiedNotification
        {
            private MocPlugin _mocPlugin;
            private ISystemDiagramProcessChangedObserverRegistrar _registrar;
            private readonly TransactionChangeObserver _observer;

            /// <summary>
            /// Until this runs, the MocPlugin property returns null.
            /// </summary>
            public void OnImportsSatisfied()
            {
                _mocPlugin = CreateMocPlugin();
            }

            private MocPlugin CreateMocPlugin()
            {
                // The scheduled activity manager is shared by the reflector factory and the
                // transform manager factory.
                var scheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                var messageDescriptorTranslator = Host.GetSharedExportedValue<IMessageDescriptorTranslator>();
                var mocCompilerComponentFactory =
                    new SimpleMocReflectorFactory(scheduledActivityManager, messageDescriptorTranslator);

                var dfirGenerator = new SharedResourceDfirGenerator(
                    Host.GetSharedExportedValue<IDfirBuilderRegistry>());

                // The plugin gets this same filter instance, so the AssociatedSharedResource
                // values set later in OnAttached and OnDetach are visible through it.
                return new DelegatingMocPlugin(Host, this, mocCompilerComponentFactory, dfirGenerator, 
                    new MinimalMocTransformManagerFactory(scheduledActivityManager), _transactionFilter);
            }

            protected override MocPlugin MocPlugin
            {
                get { return _mocPlugin; }
            }
            
            /// <summary>
            /// A field initializer runs before the constructor body and before imports are
            /// satisfied, so the filter already exists when CreateMocPlugin passes it on.
            /// </summary>
            private readonly SharedResourceTransactionFilter _transactionFilter = new SharedResourceTransactionFilter();
            
            public SharedResourceCompilerService() 
            {
                // The observer keeps a back-reference so it can check this service's state and
                // forward transactions to it.
                _observer = new TransactionChangeObserver(this);
            }

            protected override void OnAttached(Envoy associatedEnvoy)
            {
                // First() throws if no inherited registrar is found. The registrar is resolved
                // before the base attach runs and is released only after the base detach, so it is
                // available during both.
                _registrar = AssociatedEnvoy.QueryInheritedService<ISystemDiagramProcessChangedObserverRegistrar>().First();
                base.OnAttached(associatedEnvoy);
                // The filter is set after the base attach and cleared before the base detach, the
                // reverse order of its setup.
                _transactionFilter.AssociatedSharedResource = associatedEnvoy.ReferenceElement;
            }

            protected override void OnDetach(Envoy associatedEnvoy)
            {
                _transactionFilter.AssociatedSharedResource = null;
                base.OnDetach(associatedEnvoy);
                _registrar = null;
            }

            protected override void RegisterForTransactionStateChanged()
            {
                // Only the associated envoy is observed.
                _registrar.AddObserver(_observer, AssociatedEnvoy.ToEnumerable(), 0.5);
            }

            protected override void UnregisterForTransactionStateChanged()
            {
                // This removes the same observer instance that was added, so registration and
                // removal must pair on one attached registrar.
                _registrar.RemoveObserver(_observer);
            }

            private class TransactionChangeObserver : IDependencyTargetExportChanged
            {
                private readonly SharedResourceCompilerService _compilerService;

                public TransactionChangeObserver(SharedResourceCompilerService compilerService)
                {
                    _compilerService = compilerService;
                }

                public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
                {
                    // When the service is not in a valid state, the notification is dropped and an
                    // already completed task is returned.
                    if (_compilerService.IsCompilerServiceInValidState)
                    {
                        // Each First() throws if the change data carries no such service.
                        var envoyBuilder = data.QueryService<TransactionManager>().First();
                        var eventArgs = data.QueryService<TransactionEventArgs>().First();
                        _compilerService.SourceFileTransactionOccurred(envoyBuilder, eventArgs);
                    }
                    return AsyncHelpers.CompletedTask;
                }
            }
        }
    }
}
