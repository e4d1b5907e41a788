/*
 * Supplies compile symbol tables for a component envoy and tells the compiler when they change. On
 * attach it subscribes to the envoy's single ComponentEditNotificationService, and on detach it
 * unsubscribes before the base detach. Both symbol tables are read from the active component
 * configuration while its model read lock is held. SymbolChanged is raised for every definition
 * change but only for changes to the active configuration.
 */
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Component symbol table provider service.
    /// </summary>
    public sealed class ComponentSymbolTableProvider : EnvoyService, ISymbolTableProvider
    {
        /// <inheritdoc />
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            // Registration reads AssociatedEnvoy after the base call; a null envoy means no
            // subscription is made.
            RegisterForEditNotificationEvents(AssociatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Removes both handlers, so the notification service no longer calls into this
            // provider after it detaches.
            UnregisterFromEditNotificationEvents();
            base.OnDetach(associatedEnvoy);
        }

        /// <inheritdoc />
        public SymbolTableProviderLevel Level => SymbolTableProviderLevel.Component;

        /// <inheritdoc />
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            get
            {
                // A missing envoy and a missing active configuration both give the empty table.
                var activeComponentConfiguration = AssociatedEnvoy?.GetActiveComponentConfiguration();

                if (activeComponentConfiguration == null)
                {
                    return ReadOnlySymbolTable.Empty;
                }

                // The lock is held while the subtype builds the member table and is released as
                // the getter returns.
                using (activeComponentConfiguration.AcquireModelReadLock())
                {
                    return activeComponentConfiguration.ComponentSubtype.GetMemberSymbolTable(AssociatedEnvoy);
                }
            }
        }

        /// <inheritdoc />
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            get
            {
                if (AssociatedEnvoy == null)
                {
                    return ReadOnlySymbolTable.Empty;
                }

                var activeComponentConfiguration = ComponentEnvoyExtensions.GetActiveComponentConfiguration(AssociatedEnvoy);

                // With no active configuration, the table holds one Value symbol whose value is
                // the null component identifier, so the subtype is still named.
                if (activeComponentConfiguration == null)
                {
                    var unknownComponentMemberSymbolTable = SymbolTable.Create();
                    unknownComponentMemberSymbolTable.Add(new Symbol(
                        ComponentCompilerService.ComponentSubtypeCompileSymbolName,
                        NullComponentMocPluginPlugin.NullComponentIdentifier,
                        SymbolType.Value));
                    return unknownComponentMemberSymbolTable;
                }

                using (activeComponentConfiguration.AcquireModelReadLock())
                {
                    // Starts from the subtype's component table and then adds the subtype symbol.
                    var componentSymbolTable = new SymbolTable(activeComponentConfiguration.ComponentSubtype.GetComponentSymbolTable(AssociatedEnvoy));

                    var componentSubtypeSymbol = new Symbol(
                                ComponentCompilerService.ComponentSubtypeCompileSymbolName,
                                activeComponentConfiguration.ComponentSubtypeIdentifier,
                                SymbolType.DeclaredType);

                    // The indexer replaces any entry already under that name, so this DeclaredType
                    // symbol always wins over one supplied by the subtype's table.
                    componentSymbolTable[componentSubtypeSymbol.Name] = componentSubtypeSymbol;

                    return componentSymbolTable;
                }
            }
        }

        private void OnCompilerSymbolChanged(object sender, ComponentEditedEventArgs componentEditedEventArgs)
        {
            // With no subscribers it returns before the active configuration is looked up.
            if (SymbolChanged == null)
            {
                return;
            }

            // Definition changes always raise the event; configuration changes raise it only for
            // the active configuration; other argument types are ignored.
            if (componentEditedEventArgs is ComponentDefinitionChangedEventArgs)
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
            else if (componentEditedEventArgs is ComponentConfigurationChangedEventArgs && ((ComponentConfigurationChangedEventArgs)componentEditedEventArgs).ComponentConfiguration == ComponentEnvoyExtensions.GetActiveComponentConfiguration(AssociatedEnvoy))
            {
                // This is only valid to pass to the compiler if the change made is for the active component configuration
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        private void OnComponentSubtypeChanged(object sender, ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs)
        {
            if (SymbolChanged == null)
            {
                return;
            }

            // Changes to a configuration that isn't active raise nothing.
            if (componentConfigurationChangedEventArgs.ComponentConfiguration == ComponentEnvoyExtensions.GetActiveComponentConfiguration(AssociatedEnvoy))
            {
                SymbolChanged(this, new SymbolChangedEventArgs());
            }
        }

        private void RegisterForEditNotificationEvents(Envoy componentEnvoy)
        {
            if (componentEnvoy != null)
            {
                // Single throws unless the envoy offers exactly one notification service.
                _componentEditNotificationService = componentEnvoy.QueryService<ComponentEditNotificationService>().Single();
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
                // Clearing the field makes a second unregister call a no-op.
                _componentEditNotificationService = null;
            }
        }

        private ComponentEditNotificationService _componentEditNotificationService;
    }
}
