using System;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Online;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The "service part" to initialize a ComponentSymbolTableProvider attached as a sibling under an envoy marked with ComponentCompilerRootEnvoyMarker
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
    [BindsToKeyword("ComponentMoC")]
    internal sealed class ComponentSymbolProviderServiceInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new provider is made for each envoy the service is attached to, so every envoy
            // keeps its own event subscriptions.
            return new ComponentSymbolTableProvider();
        }
    }

    /// <summary>
    /// Class that provides a set of symbols for a component MoC to the compiler
    /// </summary>
    public sealed class ComponentSymbolTableProvider : EnvoyService, ISymbolTableProvider
    {
        /// <summary> Created and destroyed connections to component editors <see cref="ComponentEditNotificationService"/> </summary>
        private ComponentEditNotificationService _componentEditNotificationService;

        /// <summary>Watches for changes of the component envoy when the associated envoy references a sparse envoy manager</summary>
        private ComponentSparseEnvoyManagerWatcher _componentSparseEnvoyManagerWatcher;

        /// <summary>Event fired when symbols have changed</summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // If this envoy references a sparse envoy manager then we need to use the ComponentSparseEnvoyManagerWatcher
            // to change the events we listen to when the component envoy changes.
            if (AssociatedEnvoy.ReferencesSparseEnvoyManager())
            {
                // The watcher calls back whenever the component envoy changes, and the callback
                // moves the edit subscriptions to the new envoy, so nothing is registered directly
                // here.
                _componentSparseEnvoyManagerWatcher = new ComponentSparseEnvoyManagerWatcher(AssociatedEnvoy, HandleComponentEnvoyChanged);
            }
            else
            {
                RegisterForEditNotificationEvents(AssociatedEnvoy);
            }
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribing first means no symbol change is raised while the watcher is torn down
            // or after detach.
            UnregisterFromEditNotificationEvents();
            if (_componentSparseEnvoyManagerWatcher != null)
            {
                _componentSparseEnvoyManagerWatcher.Dispose();
                _componentSparseEnvoyManagerWatcher = null;
            }

            base.OnDetach(associatedEnvoy);
        }

        /// <inheritdoc />
        public SymbolTableProviderLevel Level { get { return SymbolTableProviderLevel.Composition; } }

        /// <inheritdoc />
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            get
            {
                // A null envoy or a component with no active configuration yields an empty table
                // rather than an exception.
                var targetSpecificComponentConfiguration = AssociatedEnvoy?.GetActiveComponentConfiguration();
                if (targetSpecificComponentConfiguration == null)
                {
                    return ReadOnlySymbolTable.Empty;
                }

                // The only members we need to apply locking for are the ones related to getting the subtype's symbol
                // table. The query is slow, so don't include it in the using block.
                using (targetSpecificComponentConfiguration.AcquireModelReadLock())
                {
                    // Only the subtype's member table query runs under the read lock.
                    return targetSpecificComponentConfiguration.ComponentSubtype.GetMemberSymbolTable(AssociatedEnvoy);
                }
            }
        }

        /// <inheritdoc />
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            get
            {
                // An unattached provider reports an empty table.
                if (AssociatedEnvoy == null)
                {
                    return ReadOnlySymbolTable.Empty;
                }

                // The only members we need to apply locking for are the ones related to getting the subtype's symbol
                // table. The query is slow, so don't include it in the using block.
                var targetSpecificComponentConfiguration = AssociatedEnvoy.GetActiveComponentConfiguration();
                if (targetSpecificComponentConfiguration == null)
                {
                    // The component is still being deserialized; return a stubbed symbol table.  This deserialization
                    // sequence will resolve itself quickly, the only way we are getting a null configuration is if
                    // the component doesn't have a subpart yet, because we haven't selected a subtype yet.
                    var symbolTable = SymbolTable.Create();
                    // The subtype symbol is set to the unknown-subtype identifier, so a compile
                    // picks the null plugin until a subtype is chosen.
                    symbolTable.Add(new Symbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName, NullComponentMocPluginPlugin.NullComponentIdentifier, SymbolType.EnumeratedConstant));
                    return symbolTable;
                }

                using (targetSpecificComponentConfiguration.AcquireModelReadLock())
                {
                    // The table is copied so that setting the subtype symbol below does not change
                    // the table the subtype returned.
                    var symbolTable = new SymbolTable(targetSpecificComponentConfiguration.ComponentSubtype.GetComponentSymbolTable(AssociatedEnvoy));
                    var subtypeSymbol = new Symbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName, targetSpecificComponentConfiguration.ComponentSubtypeIdentifier, SymbolType.String);
                    // The indexer overwrites any subtype symbol the subtype table already held, so
                    // the active configuration's identifier always wins.
                    symbolTable[subtypeSymbol.Name] = subtypeSymbol;
                    return symbolTable;
                }
            }
        }

        /// <summary>Invoked when a compiler relevant aspect of the component envoy has changed</summary>
        private void OnCompilerSymbolChanged(object sender, ComponentEditedEventArgs componentEditedEventArgs)
        {
            // With no subscribers there is nothing to raise, so the configuration lookup is
            // skipped.
            if (SymbolChanged == null)
            {
                return;
            }

            // If the component definition changed then we need to reflect that our symbol table has changed.
            // The existing symbol table is stale since changes to the component definiton can introduce
            // new diagram envoys that need symbol tables registered.
            if (componentEditedEventArgs is ComponentDefinitionChangedEventArgs)
            {
                // A definition change always invalidates the table, whatever configuration is
                // active.
                SymbolChanged(this, new SymbolChangedEventArgs());
                return;
            }

            // If the component configuration that was changed has the same component subtype as our props, then
            // we need to reflect that our symbol table has changed.
            var componentConfigurationChangedEventArgs = componentEditedEventArgs as ComponentConfigurationChangedEventArgs;
            // Configuration changes only matter when they concern the active configuration; edits
            // to other configurations raise nothing.
            if (componentConfigurationChangedEventArgs != null && componentConfigurationChangedEventArgs.ComponentConfiguration == AssociatedEnvoy.GetActiveComponentConfiguration())
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        /// <summary>Invoked when the component subtype has changed</summary>
        private void OnComponentSubtypeChanged(object sender, ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs)
        {
            if (SymbolChanged == null)
            {
                return;
            }

            if (componentConfigurationChangedEventArgs.ComponentConfiguration == AssociatedEnvoy.GetActiveComponentConfiguration())
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        /// <summary> Callback to be invoked when the component <see cref="Envoy"/> associated with the component MoC changes</summary>
        private void HandleComponentEnvoyChanged(Envoy componentEnvoy)
        {
            // Subscriptions are removed from the old service before new ones are added, so
            // handlers never stay attached to a service that is no longer current.
            UnregisterFromEditNotificationEvents();
            RegisterForEditNotificationEvents(componentEnvoy);
        }

        /// <summary> Register with <see cref="ComponentEditNotificationService"/> to monitor changes to the compiler symbol table</summary>
        private void RegisterForEditNotificationEvents(Envoy componentEnvoy)
        {
            if (componentEnvoy != null)
            {
                // Exactly one edit notification service is expected; Single throws if there are
                // none or more than one.
                _componentEditNotificationService = componentEnvoy.QueryService<ComponentEditNotificationService>().Single();

                _componentEditNotificationService.CompilerSymbolChanged += OnCompilerSymbolChanged;
                _componentEditNotificationService.ComponentSubtypeChanged += OnComponentSubtypeChanged;
            }
        }

        /// <summary> Unregister from <see cref="ComponentEditNotificationService"/> events and clear the service </summary>
        private void UnregisterFromEditNotificationEvents()
        {
            if (_componentEditNotificationService != null)
            {
                _componentEditNotificationService.CompilerSymbolChanged -= OnCompilerSymbolChanged;
                _componentEditNotificationService.ComponentSubtypeChanged -= OnComponentSubtypeChanged;
            }

            // Cleared even when no service was held, so a later register always starts from a
            // known state.
            _componentEditNotificationService = null;
        }
    }
}
