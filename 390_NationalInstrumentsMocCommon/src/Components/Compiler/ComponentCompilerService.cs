using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A compiler service for component files
    /// </summary>
    internal class ComponentCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        #region Fields

        public static readonly string ComponentSubtypeCompileSymbolName = "ComponentSubtype";
        private MocPlugin _mocPlugin;
        private ComponentEditNotificationService _componentEditNotificationService;

        #endregion

        #region IPartImportsSatisfiedNotification Members

        public void OnImportsSatisfied()
        {
            // The plugin needs Host, so it is built only after MEF has satisfied the imports, not
            // in the constructor.
            _mocPlugin = new ComponentMocPlugin(Host, this);
        }
        #endregion

        #region Setup/Cleanup

        /// <inheritdoc />
        public ComponentCompilerService()
        {
        }

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        /// <inheritdoc />
        protected override void RegisterForSourceModelChanges()
        {
            RegisterForComponentEditNotifications(AssociatedEnvoy);
        }

        /// <inheritdoc />
        protected override void UnregisterForSourceModelChanges()
        {
            UnregisterFromComponentEditNotifications();
        }

        /// <inheritdoc />
        protected override string InvalidRecursiveCycleMessageFormatString
        {
            get { return Resources.LocalizedStrings.CannotHaveCycleDependenciesAmongComponents; }
        }
        #endregion

        #region Component Editing

        /// <summary>
        /// Handles a semantic change of the component.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="componentEditedEventArgs">Event args from the Code Generator</param>
        private void HandleSemanticChange(object sender, ComponentEditedEventArgs componentEditedEventArgs)
        {
            if (componentEditedEventArgs is ComponentDefinitionChangedEventArgs componentDefinitionChangedEventArgs)
            {
                // A definition change is expected only from this envoy's own notification service.
                Log.Assert(2943759644u, componentDefinitionChangedEventArgs.ComponentDefinition == ComponentEnvoyExtensions.GetAssociatedComponentDefinition(AssociatedEnvoy), "Semantic change invoked for the wrong component!");

                TriggerSemanticAnalysisAndCompile(CompileInvalidationMode.Default, nameof(HandleSemanticChange));
            }
            else
            {
                // Configuration changes cause a recompile only when they hit the active
                // configuration; edits to inactive configurations are ignored.
                if (componentEditedEventArgs is ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs
                    && componentConfigurationChangedEventArgs.ComponentConfiguration == ComponentEnvoyExtensions.GetActiveComponentConfiguration(AssociatedEnvoy))
                {
                    TriggerSemanticAnalysisAndCompile(CompileInvalidationMode.Default, nameof(HandleSemanticChange));
                }
            }
        }

        private void RegisterForComponentEditNotifications(Envoy componentEnvoy)
        {
            // Single throws unless exactly one notification service is attached to the envoy.
            _componentEditNotificationService = componentEnvoy.QueryService<ComponentEditNotificationService>().Single();

            _componentEditNotificationService.SemanticChange += HandleSemanticChange;
            _componentEditNotificationService.ExportsChanged += HandleComponentMemberExportsChanged;
            _componentEditNotificationService.ComponentSubtypeChanged += HandleComponentSubtypeChanged;
            _componentEditNotificationService.ComponentNameChanged += HandleComponentNameChanged;
        }

        /// <summary>
        /// Safe to call twice or before registering; the null check and the reset keep handlers
        /// from being removed twice.
        /// </summary>
        private void UnregisterFromComponentEditNotifications()
        {
            if (_componentEditNotificationService != null)
            {
                _componentEditNotificationService.SemanticChange -= HandleSemanticChange;
                _componentEditNotificationService.ExportsChanged -= HandleComponentMemberExportsChanged;
                _componentEditNotificationService.ComponentSubtypeChanged -= HandleComponentSubtypeChanged;
                _componentEditNotificationService.ComponentNameChanged -= HandleComponentNameChanged;
                _componentEditNotificationService = null;
            }
        }

        private void HandleComponentSubtypeChanged(object sender, ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs)
        {
            // Subtype changes are ignored while the compiler service is not in a valid state.
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            if (componentConfigurationChangedEventArgs != null)
            {
                // Every exported property of the configuration is reprocessed, because a subtype
                // change can change which members are accessible.
                foreach (var property in componentConfigurationChangedEventArgs.ComponentConfiguration.Properties)
                {
                    if (property.Exported)
                    {
                        // This is the entry of callback from ComponentConfiguration, where we have already acquired write lock, 
                        // otherwise ComponentItemPropertiesExportsChangedAsync() method would throw NotReadLockHeldException
                        AsyncHelpers.IgnoreAwait(ComponentItemPropertiesExportsChangedAsync(property));
                    }
                }
            }
        }

        private void HandleComponentMemberExportsChanged(object sender, ComponentItemPropertiesChangedEventArgs componentItemPropertiesChangedEventArgs)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            if (componentItemPropertiesChangedEventArgs != null)
            {
                if (componentItemPropertiesChangedEventArgs.ComponentConfiguration == ComponentEnvoyExtensions.GetActiveComponentConfiguration(AssociatedEnvoy))
                {
                    var componentItemProperties = componentItemPropertiesChangedEventArgs.ComponentItemProperties;

                    // This is the entry of callback from ComponentConfiguration, where we have already acquired write lock, 
                    // otherwise ComponentItemPropertiesExportsChangedAsync() method would throw NotReadLockHeldException
                    AsyncHelpers.IgnoreAwait(ComponentItemPropertiesExportsChangedAsync(componentItemProperties));
                }
            }
        }

        /// <summary>
        /// Runs the export check on the member and then on every referenced or embedded item inside
        /// its envoy manager, so nested components also see the change.
        /// </summary>
        private async Task ComponentItemPropertiesExportsChangedAsync(ComponentItemProperties componentItemProperties)
        {
            Envoy memberEnvoy = null;
            if (componentItemProperties != null)
            {
                memberEnvoy = await componentItemProperties.GetAssociatedEnvoyAsync();
            }
            if (memberEnvoy != null)
            {
                ComponentMemberExportsChangedCore(memberEnvoy);

                if (memberEnvoy.ReferencesEnvoyManager())
                {
                    var envoyManager = (EnvoyManagerFile)memberEnvoy.GetReferencedEnvoyManager();
                    if (envoyManager != null)
                    {
                        // Find nested unloaded component members
                        using (var r = new SourceModelHierarchyLockingManager(ReadLockType.ContentRead))
                        {
                            // Our helper calls (this.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers below) force the NIR
                            // file to reload, but will not load referenced files like IMakers and ComponentTypes into the 
                            // envoy hierarchy.  We can't search the children we get back via GetDescendantsBreadthFirstRecurseIntoEnvoyManagers()
                            // for these envoys because they will not be there.
                            envoyManager.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(r).Where(item => !item.IsScopingEnvoy() &&
                                (item.IsReferencedFileEnvoy() || item.IsEmbeddedDefinitionReferenceEnvoy() || item.IsContentReference()))
                                .ForEach(element => ComponentMemberExportsChangedCore((Envoy)element));
                        }
                    }
                }
            }
        }

        private void ComponentMemberExportsChangedCore(Envoy memberEnvoy)
        {
            // Without an inaccessible-member linking handler, export changes are not processed at
            // all.
            var validatorHandler = LinkingMessageHandlers
                .OfType<InaccessibleComponentMemberLinkingMessageHandler>()
                .FirstOrDefault();
            if (validatorHandler != null)
            {
                HandleComponentMemberExportsChanged(memberEnvoy,
                    InaccessibleComponentMemberLinkingMessageHandler.IsValid,
                    validatorHandler.HandleExportedChanged);
            }
        }

        private void HandleComponentMemberExportsChanged(Envoy memberEnvoy,
            System.Func<Envoy, bool> valid,
            System.Action<CompilerService, CompileSpecification, bool> handleExportedChanged)
        {
            if (handleExportedChanged == null || valid == null)
            {
                return;
            }
            // Validity is computed before the state check, but it is applied only if this service
            // is still valid when the check runs.
            var linked = valid(memberEnvoy);
            var compilerService = memberEnvoy.GetCompilerService();
            // In case components referencing each other, the dirty status might change during the compilation loop by the string change
            // made by Code Generator, we have to check the status before triggering the analysis and re-compilation.
            if (compilerService != null && IsCompilerServiceInValidState)
            {
                handleExportedChanged(compilerService, compilerService.DefaultCompileSpecification, linked);
            }
        }

        private void HandleComponentNameChanged(object sender, ComponentNamedChangeEventArgs componentEnvoyChangedEventArgs)
        {
            // Only asserts; the rename continues even off the UI thread.
            Log.Assert(
                3457563537u,
                Host.Dispatcher.CheckAccess(),
                "A rename should always happen on the UI thread");

            if (componentEnvoyChangedEventArgs == null || componentEnvoyChangedEventArgs.Envoy == null)
            {
                return;
            }

            // fire and forget, we don't wait on this async function to be done.
            AsyncHelpers.IgnoreAwait(HandleComponentNameChangedAsync((ComponentEditNotificationService)sender, componentEnvoyChangedEventArgs));
        }

        private async Task HandleComponentNameChangedAsync(ComponentEditNotificationService notificationService, ComponentNamedChangeEventArgs eventArgs)
        {
            System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Envoys.ILockedSourceFile> sourceFiles = null;

            // Started and finished notifications always come in pairs, because the finished call
            // is in the finally block.
            notificationService.ComponentRenameStartedEventFired();

            // Load all referenced and unloaded component files one source file at a time with the other component files.
            // This has to be done so that each of the components can find the IMakers associated with each of the 
            // components.  This works on the premise established in the component editing code of dominos where the
            // name of the component is the same as the name of the NIR. If there is a time where we need to change name 
            // without actually changing the name of the NIR that we name will not refelect in anyway here.  The method
            // LoadAndSaveComponent of ComponentEditNotificationService handles this case. 
            try
            {
                // Files must be loaded before members are notified, so that nested components are
                // in the hierarchy when it is walked.
                sourceFiles = await LoadEnvoyManagersRecursivelyAsync(eventArgs.Envoy);
                await NotifyMembersOfComponentNameChangeAsync(eventArgs);
            }
            finally
            {
                // The locked files are held until notification ends; disposing them earlier could
                // unload what is being notified.
                sourceFiles?.ForEach(lockedSourceFile =>
                {
                    lockedSourceFile?.Dispose();
                });
                notificationService.ComponentRenameFinishedEventFired();
            }
        }

        private async Task<System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Envoys.ILockedSourceFile>> LoadEnvoyManagersRecursivelyAsync(Envoy envoy)
        {
            var referencedEnvoyManager = (EnvoyManagerFile)envoy.GetReferencedEnvoyManager();

            // An envoy without a referenced manager gives an empty list, which ends the recursion.
            var subEnvoyManagerEnvoys = referencedEnvoyManager?.EnvoyManagerReferencesInSourceFile ?? Enumerable.Empty<Envoy>();

            var lockedSourceFiles = new System.Collections.Generic.List<ILockedSourceFile>();

            // Load all sub envoy in envoy manager
            foreach (var subEnvoyManagerEnvoy in subEnvoyManagerEnvoys)
            {
                // A failed load is skipped so that one file under the edit target or a structure
                // hole does not stop the whole rename.
                try
                {
                    lockedSourceFiles.Add(await subEnvoyManagerEnvoy.LoadAsync());
                }
                catch (EnvoyLoadException)
                {
                    // This try/catch is here because there are cases where a sub envoy falls under edit target or 
                    // structure hole. Attempting to load these causes problems, some cases causing an envoy load exception,
                    // in these cases we need to catch the exception and nothing specific needs to be done with it.
                }
            }

            // Load their refernences
            foreach (var subEnvoyManagerEnvoy in subEnvoyManagerEnvoys)
            {
                // Recursion loads depth after breadth; all files on one level are locked before
                // any deeper file. Cyclic references are not guarded here.
                lockedSourceFiles.AddRange(await LoadEnvoyManagersRecursivelyAsync(subEnvoyManagerEnvoy));
            }

            return lockedSourceFiles;
        }

        private async Task NotifyMembersOfComponentNameChangeAsync(ComponentNamedChangeEventArgs eventArgs)
        {
            var referencedEnvoyManager = (EnvoyManagerFile)eventArgs.Envoy.GetReferencedEnvoyManager();
            if (referencedEnvoyManager != null)
            {
                var componentEnvoys = new System.Collections.Generic.List<Envoy>();

                // get all the envoys bellow this one
                using (var r = new SourceModelHierarchyLockingManager(ReadLockType.ContentRead))
                {
                    // A snapshot is taken under the lock, so the awaits below do not run while the
                    // read lock is held.
                    componentEnvoys = referencedEnvoyManager.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(r)
                        .OfType<Envoy>()
                        .ToList();
                } // the read lock needs to be released as soon as possible so other processes can run

                foreach (var envoy in componentEnvoys)
                {
                    CompilerService compilerService = envoy.GetCompilerService();
                    if (compilerService != null)
                    {
                        await compilerService.HandleOwningComponentNameChangedAsync(eventArgs.OldName);
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override Task OnComponentFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            // During a refresh, the edit-target check also runs, because the linked envoy may
            // already differ before the refresh completes.
            if (HasComponentSubtypeSymbolChanged(envoy) || HasLinkedEnvoyUnderEditTargetComponentSubTypeSymbolChanged(envoy))
            {
                HandleSymbolChangeOnFileRefreshed();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        protected override Task OnComponentFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            if (args.RefreshCompletedSuccessfully && HasComponentSubtypeSymbolChanged(envoy))
            {
                HandleSymbolChangeOnFileRefreshed();
            }

            return AsyncHelpers.CompletedTask;
        }

        private bool HasComponentSubtypeSymbolChanged(Envoy envoy)
        {
            // The subtype is read before the null check, so an envoy without an active
            // configuration fails even when there is no default build spec.
            var subtype = ComponentEnvoyExtensions.GetActiveComponentConfiguration(envoy).ComponentSubtypeIdentifier;

            if (DefaultBuildSpec == null)
            {
                return false;
            }

            Symbol symbol;
            // A build spec that lacks the subtype symbol counts as unchanged; for example, "A"
            // against a stored "B" counts as a change.
            return DefaultBuildSpec.TryGetSymbol(ComponentSubtypeCompileSymbolName, out symbol)
                && !string.Equals(subtype, symbol.Value);
        }

        private bool HasLinkedEnvoyUnderEditTargetComponentSubTypeSymbolChanged(Envoy envoy)
        {
            var linkedEditTargetEnvoy = envoy.LinkedEnvoyForUnderEditTarget;
            // When the linked envoy is the envoy itself, there is nothing to compare.
            if (linkedEditTargetEnvoy != null && linkedEditTargetEnvoy != envoy)
            {
                var componentSymbols = new SymbolTable(SymbolTableExtensions.ComputeSymbolTable(envoy));
                var linkedComponentSymbols = new SymbolTable(SymbolTableExtensions.ComputeSymbolTable(linkedEditTargetEnvoy));
                Symbol componentSubtypeSymbol;
                var hasComponentSubtypeSymbol = componentSymbols.TryGetSymbol(ComponentSubtypeCompileSymbolName, out componentSubtypeSymbol);
                Symbol editTargetComponentSubtypeSymbol;
                var editTargetHasComponentSubtypeSymbol = linkedComponentSymbols.TryGetSymbol(ComponentSubtypeCompileSymbolName, out editTargetComponentSubtypeSymbol);

                // A change is reported only if both tables hold the subtype symbol and the values
                // differ.
                return hasComponentSubtypeSymbol && editTargetHasComponentSubtypeSymbol && !string.Equals(componentSubtypeSymbol.Value, editTargetComponentSubtypeSymbol.Value);
            }

            return false;
        }
        #endregion
    }
}
