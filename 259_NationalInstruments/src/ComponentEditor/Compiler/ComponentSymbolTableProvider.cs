using System;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Dfir.SourceModel;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Compiler
{
    /// <summary>
    /// Symbol table provider factory implementation for use with the component editor compiler.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
    [BindsToKeyword("ComponentMoC")]
    internal sealed class ComponentSymbolProviderServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the component symbol provider envoy service.
        /// </summary>
        /// <returns>An instance of <see cref="ComponentSymbolTableProvider"/>.</returns>
        protected override EnvoyService CreateService()
        {
            // Created for envoys bound to the ComponentMoC keyword.
            return new ComponentSymbolTableProvider();
        }
    }

    /// <summary>
    /// A compile <see cref="ISymbolTableProvider"/> implementation service for use with a component editor compiler.
    /// </summary>
    public sealed class ComponentSymbolTableProvider : EnvoyService, ISymbolTableProvider
    {
        private ComponentEditNotificationService _componentEditNotificationService;
        private ComponentSparseEnvoyManagerWatcher _componentSparseEnvoyManagerWatcher;

        /// <summary>
        /// Notified when the symbol table for this provider changes.
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <summary>
        /// Method that is called while attaching event.
        /// </summary>
        /// <param name="associatedEnvoy">envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // The watcher calls HandleComponentEnvoyChanged when the referenced component changes,
            // which moves the edit subscriptions to the new envoy.
            if (AssociatedEnvoy.ReferencesSparseEnvoyManager())
            {
                //Component that live at the root of a block diagram that uses their sibling members (e.g. include files
                //and data member accessors) must use a sparse envoy manager to reference other envoy instances.
                _componentSparseEnvoyManagerWatcher = new ComponentSparseEnvoyManagerWatcher(
                    AssociatedEnvoy,
                    HandleComponentEnvoyChanged);
            }
            else
            {
                //Embedded components do not reference additional envoy instances and we know their compile symbol
                //members when they are attached to their owning envoy.
                RegisterForEditNotificationEvents(AssociatedEnvoy);
            }
        }

        /// <summary>
        /// Method that is called while detaching event.
        /// </summary>
        /// <param name="associatedEnvoy">envoy.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Unsubscribing before the watcher is disposed means no handler stays attached to a
            // component this provider no longer follows.
            UnregisterFromEditNotificationEvents();

            if (_componentSparseEnvoyManagerWatcher != null)
            {
                _componentSparseEnvoyManagerWatcher.Dispose();
                _componentSparseEnvoyManagerWatcher = null;
            }

            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Gets the level of this symbol table provider.
        /// </summary>
        public SymbolTableProviderLevel Level
        {
            get { return SymbolTableProviderLevel.Component; }
        }

        /// <summary>
        /// Gets the compiler symbol table for the children of the envoy associated with this envoy service.
        /// </summary>
        /// <remarks>
        /// For implementations that can provide symbol tables for more than one contribution level,
        /// this API will return the most specific symbol table.
        /// </remarks>
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            get
            {
                var activeConfiguration = AssociatedEnvoy?.GetActiveComponentConfiguration();
                if (activeConfiguration == null)
                {
                    // With no active configuration, children see no symbols at all, unlike the
                    // associated envoy, which still gets a subtype symbol.
                    return ReadOnlySymbolTable.Empty;
                }

                // The read lock is held while the member table is built, so the configuration
                // cannot change partway through.
                using (activeConfiguration.AcquireModelReadLock())
                {
                    return activeConfiguration.ComponentSubtype.GetMemberSymbolTable(AssociatedEnvoy);
                }
            }
        }

        /// <summary>
        /// Gets the compiler symbol table for the envoy associated with this envoy service.
        /// </summary>
        /// <remarks>
        /// For implementations that can provide symbol tables for more than one contribution level,
        /// this API will return the most specific symbol table.
        /// </remarks>
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            get
            {
                if (AssociatedEnvoy == null)
                {
                    return ReadOnlySymbolTable.Empty;
                }

                var activeConfiguration = AssociatedEnvoy.GetActiveComponentConfiguration();
                if (activeConfiguration == null)
                {
                    // Without an active configuration the subtype symbol is still defined, using
                    // the null component identifier as a constant, so conditional code that tests
                    // the subtype can still resolve it.
                    var symbolTable = SymbolTable.Create();
                    symbolTable.Add(new Symbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName,
                        NullComponentMocPluginPlugin.NullComponentIdentifier, SymbolType.Constant));
                    return symbolTable;
                }

                using (activeConfiguration.AcquireModelReadLock())
                {
                    // Copied into a new table because the subtype symbol is written into it below.
                    var symbolTable =
                        new SymbolTable(activeConfiguration.ComponentSubtype.GetComponentSymbolTable(AssociatedEnvoy));

                    var componentSubtypeSymbol = new Symbol(ComponentCompilerService.ComponentSubtypeCompileSymbolName,
                        activeConfiguration.ComponentSubtypeIdentifier, SymbolType.EnumSelection);

                    // There is one component compile symbol per contribution level.
                    symbolTable[componentSubtypeSymbol.Name] = componentSubtypeSymbol;

                    return symbolTable;
                }
            }
        }

        private void OnCompilerSymbolChanged(
            object sender,
            ComponentEditedEventArgs componentEditedEventArgs)
        {
            // No listeners means nothing to do; this check also lets the calls below skip a null
            // test.
            if (SymbolChanged == null)
            {
                return;
            }

            //Handle symbol relevant component edits.
            var definitionChangedEventArgs = componentEditedEventArgs as ComponentDefinitionChangedEventArgs;
            // Any definition change is treated as a symbol change for every configuration.
            if (definitionChangedEventArgs != null)
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
                return;
            }

            var componentConfigurationChangedEventArgs =
                componentEditedEventArgs as ComponentConfigurationChangedEventArgs;

            // Configuration edits matter only when they affect the currently active configuration.
            if (componentConfigurationChangedEventArgs != null &&
                componentConfigurationChangedEventArgs.ComponentConfiguration ==
                AssociatedEnvoy.GetActiveComponentConfiguration())
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        private void OnComponentSubtypeChanged(
            object sender,
            ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs)
        {
            if (SymbolChanged == null)
            {
                return;
            }

            if (componentConfigurationChangedEventArgs.ComponentConfiguration ==
                AssociatedEnvoy.GetActiveComponentConfiguration())
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        private void HandleComponentEnvoyChanged(Envoy componentEnvoy)
        {
            // Unsubscribing first means the provider never listens to two components at once.
            UnregisterFromEditNotificationEvents();
            RegisterForEditNotificationEvents(componentEnvoy);
        }

        private void RegisterForEditNotificationEvents(Envoy componentEnvoy)
        {
            if (componentEnvoy != null)
            {
                // Single throws unless the envoy exposes exactly one edit notification service.
                _componentEditNotificationService =
                    componentEnvoy.QueryService<ComponentEditNotificationService>().Single();

                _componentEditNotificationService.CompilerSymbolChanged += OnCompilerSymbolChanged;
                _componentEditNotificationService.ComponentSubtypeChanged += OnComponentSubtypeChanged;
            }
        }

        private void UnregisterFromEditNotificationEvents()
        {
            if (_componentEditNotificationService != null)
            {
                _componentEditNotificationService.CompilerSymbolChanged -= OnCompilerSymbolChanged;
                _componentEditNotificationService.ComponentSubtypeChanged -= OnComponentSubtypeChanged;
                // Clearing the field makes a repeat call harmless, since detach and envoy changes
                // can both call this method.
                _componentEditNotificationService = null;
            }
        }
    }
}
