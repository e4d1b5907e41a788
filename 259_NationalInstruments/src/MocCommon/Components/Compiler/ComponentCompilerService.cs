using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Performs compilation actions for components.
    /// </summary>
    [Export(typeof(CompilerService))]
    public class ComponentCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Creates an instance of <see cref="ComponentCompilerService"/> class.
        /// </summary>
        public ComponentCompilerService()
        {
        }
        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // The plugin needs the imported Host, so it is built here rather than in the
            // constructor; until imports are satisfied MocPlugin returns null.
            _mocPlugin = new ComponentMocPlugin(Host, this);
        }

        private MocPlugin _mocPlugin;

        /// <summary>
        /// The notification service of the component whose edits are watched.
        /// </summary>
        private ComponentEditNotificationService _componentEditNotificationService;

        /// <summary>
        /// Gets the Moc plugin.
        /// </summary>
        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        /// <summary>
        /// Registers for source model changes for the <see cref="CompilerService.AssociatedEnvoy"/>.
        /// </summary>
        protected override void RegisterForSourceModelChanges()
        {
            // If the associated envoy is a sparse envoy manager envoy,
            // register for changed events on the new component envoy.  Otherwise, register for
            // changed events on the "associated envoy", in this case it is the engine user component.
            if (AssociatedEnvoy.ReferencesSparseEnvoyManager())
            {
                // The watcher calls HandleComponentEnvoyChanged whenever the component envoy is
                // replaced, which moves the edit subscriptions to the new component.
                _componentSparseEnvoyManagerWatcher = new ComponentSparseEnvoyManagerWatcher(AssociatedEnvoy,
                    HandleComponentEnvoyChanged);
            }
            else
            {
                // A null envoy registers nothing, so no edits are watched until Register runs
                // again with a real envoy.
                RegisterForComponentEditNotifications(AssociatedEnvoy);
            }
        }

        /// <summary>
        /// Unregister from source model changes for the <see cref="CompilerService.AssociatedEnvoy"/>.
        /// </summary>
        protected override void UnregisterForSourceModelChanges()
        {
            // Both paths are torn down without checking which one was set up, because either may
            // have run.
            if (_componentSparseEnvoyManagerWatcher != null)
            {
                _componentSparseEnvoyManagerWatcher.Dispose();
                _componentSparseEnvoyManagerWatcher = null;
            }

            // This runs even when the watcher path was used, since the watcher's callback
            // registers edit notifications too.
            UnregisterFromComponentEditNotifications();
        }

        /// <summary>
        /// Watcher for component envoy changed events.
        /// </summary>
        private ComponentSparseEnvoyManagerWatcher _componentSparseEnvoyManagerWatcher;

        /// <summary>
        /// Event handler for when the component envoy changes.
        /// </summary>
        /// <param name="componentEnvoy">The new component envoy.</param>
        private void HandleComponentEnvoyChanged(Envoy componentEnvoy)
        {
            // Unregister from events on the old component
            UnregisterFromComponentEditNotifications();
            // Register for events on the new component
            RegisterForComponentEditNotifications(componentEnvoy);
        }

        /// <summary>
        /// Event handler for when a semantic (unknown) change to the component happens.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="componentEditedEventArgs">The event args.</param>
        private void HandleSemanticChange(object sender, ComponentEditedEventArgs componentEditedEventArgs)
        {
            // Get the component definition that changed from the event args
            var componentDefinitionChangedEventArgs =
                componentEditedEventArgs as ComponentDefinitionChangedEventArgs;
            // We've made a semantic change to a component's definition
            if (componentDefinitionChangedEventArgs != null)
            {
                // Definition changes are expected only for this service's own component; a
                // mismatch is logged but the compile still runs.
                Log.Assert(2943759644, componentDefinitionChangedEventArgs.ComponentDefinition ==
                    AssociatedEnvoy.GetAssociatedComponentDefinition(),
                    "Semantic change invoked for the wrong component!");

                // Perform a front end and back end compile.
                TriggerFrontEndBackEndCompile(CompileInvalidationMode.BackEndAndEmitOnly, "HandleSemanticChange");
            }
            else
            {
                // Get the component configuration that changed from the event args
                var componentConfigurationChangedEventArgs =
                    componentEditedEventArgs as ComponentConfigurationChangedEventArgs;
                // We've made a semantic change to a component's configuration
                if (componentConfigurationChangedEventArgs != null &&
                    // We only need to invalidate compile if the change is made to the active configuration.
                    componentConfigurationChangedEventArgs.ComponentConfiguration ==
                    AssociatedEnvoy.GetActiveComponentConfiguration())
                {
                    // Perform a front end and back end compile.
                    TriggerFrontEndBackEndCompile(CompileInvalidationMode.BackEndAndEmitOnly, "HandleSemanticChange");
                }
            }
        }

        /// <summary>
        /// Registers for component edit notifications.
        /// </summary>
        /// <param name="componentEnvoy">Component Envoy.</param>
        private void RegisterForComponentEditNotifications(Envoy componentEnvoy)
        {
            // Without a component there is no notification service, and the service field is left
            // as it was.
            if (componentEnvoy != null)
            {
                // Single() throws if the envoy exposes zero or several notification services, so
                // exactly one is required.
                _componentEditNotificationService =
                    componentEnvoy.QueryService<ComponentEditNotificationService>().Single();

                // Every handler added here must be removed in
                // UnregisterFromComponentEditNotifications, or the old service keeps this instance
                // alive and keeps triggering compiles.
                _componentEditNotificationService.SemanticChange += HandleSemanticChange;
                _componentEditNotificationService.ExportsChanged += HandleComponentMemberExportsChanged;
                _componentEditNotificationService.ComponentSubtypeChanged += HandleComponentSubtypeChanged;
                _componentEditNotificationService.ComponentNameChanged += HandleComponentNameChanged;
            }
        }

        /// <summary>
        /// Unregister from component edit notifications.
        /// </summary>
        private void UnregisterFromComponentEditNotifications()
        {
            // Safe to call repeatedly or before any registration; the field being null marks the
            // unsubscribed state.
            if (_componentEditNotificationService != null)
            {
                _componentEditNotificationService.SemanticChange -= HandleSemanticChange;
                _componentEditNotificationService.ExportsChanged -= HandleComponentMemberExportsChanged;
                _componentEditNotificationService.ComponentSubtypeChanged -= HandleComponentSubtypeChanged;
                _componentEditNotificationService.ComponentNameChanged -= HandleComponentNameChanged;
                // Clearing the field makes a second unregister a no-op.
                _componentEditNotificationService = null;
            }
        }

        /// <summary>
        /// Event handler the occurs when the variant/subtype on a component definition has changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="componentConfigurationChangedEventArgs">The event arguments.</param>
        private void HandleComponentSubtypeChanged(object sender, ComponentConfigurationChangedEventArgs componentConfigurationChangedEventArgs)
        {
            // If the service is in an invalid state, we will receive unpredictable events.
            // This check prevents a frontend compile that occurs after deserialization of an updated component
            // definition file from occurring prior to the components dependencies resolving.
            if (!IsCompilerServiceInValidState)
            {
                // Events arriving before dependencies resolve are dropped, not queued.
                return;
            }

            // For now, the logic to move exports requires us to invalidate compile when the subtype changes.
            // We will need to revisit this when/if there are any other properties that are variant related.
            // Iterate over the changed component configurations
            if (componentConfigurationChangedEventArgs != null)
            {
                // Every exported item of the configuration is reprocessed, since a subtype change
                // can move where exports live.
                foreach (var componentItemProperties in componentConfigurationChangedEventArgs
                    .ComponentConfiguration.Properties)
                {
                    if (componentItemProperties.Exported)
                    {
                        // Function to call when exports are changed.  This is called when an export is added, removed,
                        // or modified, and will invalidate compile and generate the correct qualified name.
                        ComponentItemPropertiesExportsChanged(componentItemProperties);
                    }
                }
            }
        }

        /// <summary>
        /// Event handler that occurs when a component member exported state has been changed.
        /// An export and the correct qualified name is created/destroyed/modified.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="componentItemPropertiesChangedEventArgs">The event arguments.</param>
        private void HandleComponentMemberExportsChanged(object sender, ComponentItemPropertiesChangedEventArgs componentItemPropertiesChangedEventArgs)
        {
            // If the service is in an invalid state, we will receive unpredictable events.
            // This check prevents a frontend compile that occurs after deserialization of an updated component
            // definition file from occurring prior to the components dependencies resolving.
            if (!IsCompilerServiceInValidState)
            {
                // Same rule as the subtype handler: no export work while the service state is
                // invalid.
                return;
            }

            // If the component item properties is non-null and the active component configuration is the component
            // configuration associated with this event
            if (componentItemPropertiesChangedEventArgs != null &&
                componentItemPropertiesChangedEventArgs.ComponentConfiguration ==
                AssociatedEnvoy.GetActiveComponentConfiguration())
            {
                // Get the changed component item properties
                var componentItemProperties = componentItemPropertiesChangedEventArgs.ComponentItemProperties;

                // Function to call when exports are changed.  This is called when an export is added, removed, or
                // modified, and will invalidate compile and generate the correct qualified name.
                ComponentItemPropertiesExportsChanged(componentItemProperties);
            }
        }

        /// <summary>
        /// Called when component item properties have changed.  This may need to recompile, depending on
        /// the type of member.
        /// </summary>
        /// <param name="componentItemProperties">The changed properties.</param>
        private void ComponentItemPropertiesExportsChanged(ComponentItemProperties componentItemProperties)
        {
            // Items without an associated envoy are ignored.
            var memberEnvoy = componentItemProperties?.AssociatedEnvoy;
            if (memberEnvoy != null)
            {
                // The member itself is handled first, then every file under its envoy manager.
                ComponentMemberExportsChangedCore(memberEnvoy);

                // if a file used by this component's environment envoy has changed, we need to notify components that
                // rely on that file for the environment information and can't know that it has changed otherwise.
                if (memberEnvoy.ReferencesEnvoyManager())
                {
                    // Only envoy manager files are walked; other manager kinds get just the
                    // member-level update.
                    var envoyManagerFile = memberEnvoy.GetReferencedEnvoyManager() as EnvoyManagerFile;
                    if (envoyManagerFile != null)
                    {
                        // The locking manager is held only while the hierarchy is walked, and is
                        // released on exceptions too.
                        using (var hierarchyLockingManager = new SourceModelHierarchyLockingManager())
                        {
                            // Scoping envoys are skipped; only referenced files, embedded
                            // definition references and content references are told about the
                            // change.
                            envoyManagerFile.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers
                                (hierarchyLockingManager)
                                .Where(item =>
                                    !item.IsScopingEnvoy() &&
                                    (item.IsReferencedFileEnvoy() ||
                                     item.IsEmbeddedDefinitionReferenceEnvoy() ||
                                     item.IsContentReference()))
                                .ForEach(element => ComponentMemberExportsChangedCore((Envoy)element));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when defect component node, defect inlined component node, or defect content has changed.
        /// </summary>
        /// <param name="memberEnvoy">Changed node.</param>
        private void ComponentMemberExportsChangedCore(Envoy memberEnvoy)
        {
            // If there's an inaccessible component link, this exported item is involved in that link, and it's now
            // valid, we need to invalidate the compile of the dependent component.
            var linkingMessageHandler =
                LinkingMessageHandlers.OfType<InaccessibleComponentMemberLinkingMessageHandler>().FirstOrDefault();

            // With no handler of this kind registered, this member gets no update for direct
            // component links.
            if (linkingMessageHandler != null)
            {
                // Passes the overload that takes an envoy, not the event handler with the same
                // name.
                HandleComponentMemberExportsChanged(memberEnvoy,
                    InaccessibleComponentMemberLinkingMessageHandler.IsValid,
                    linkingMessageHandler.HandleExportedChanged);
            }

            // Do the same if the environment is being changed by the content of another component being imported into
            // this component.
            var inlinedLinkingMessageHandler =
                LinkingMessageHandlers.OfType<InaccessibleInlinedComponentMemberLinkingMessageHandler>()
                    .FirstOrDefault();

            // Handled independently of the first handler, so a member can update both direct and
            // inlined links.
            if (inlinedLinkingMessageHandler != null)
            {
                HandleComponentMemberExportsChanged(memberEnvoy,
                    InaccessibleInlinedComponentMemberLinkingMessageHandler.IsValid,
                    inlinedLinkingMessageHandler.HandleExportedChanged);
            }
        }

        /// <summary>
        /// Handles exports changing according to the valid and handleExportedChanged functions.
        /// </summary>
        /// <param name="memberEnvoy">Envoy of the exported node.</param>
        /// <param name="valid">Function that checks whether the export is valid.</param>
        /// <param name="handleExportedChanged">Function that handles the export change.</param>
        private void HandleComponentMemberExportsChanged(Envoy memberEnvoy, Func<Envoy, bool> valid,
            Action<CompilerService, SpecAndQName, bool> handleExportedChanged)
        {
            // Return if we are in a bad state.
            if (handleExportedChanged == null || valid == null)
            {
                // A missing validity check or action means nothing can be updated, so the change
                // is ignored.
                return;
            }

            // Determine if we are valid or not
            var isValid = valid(memberEnvoy);
            // Get the component service for the envoy we are exporting
            var dependeeCompilerService = memberEnvoy.GetCompilerService();

            // We don't need to perform a front end compile if this event occurs after a deserialization.

            // If we have a valid compiler service and we are in a valid state, handle the change
            if (dependeeCompilerService != null && IsCompilerServiceInValidState)
            {
                // The dependee's compiler service and its default spec are passed, so the handler
                // invalidates the dependent side.
                handleExportedChanged(dependeeCompilerService, dependeeCompilerService.DefaultSpecAndQName, isValid);
            }
        }

        /// <summary>
        /// Event handler when the component name is changed.
        /// </summary>
        /// <param name="sender">The event sender</param>
        /// <param name="componentEnvoyChangedEventArgs">The event args.</param>
        private void HandleComponentNameChanged(object sender, ComponentNamedChangeEventArgs componentEnvoyChangedEventArgs)
        {
            // Rename handling expects the UI thread; the assert only logs and does not stop the
            // work.
            Log.Assert(3457563537, Host.Dispatcher.CheckAccess(), "A rename should always happen on the UI thread");

            // Renames without an envoy are ignored, and no start or finish event is raised for
            // them.
            if (componentEnvoyChangedEventArgs == null || componentEnvoyChangedEventArgs.Envoy == null)
                return;

            // Sender is assumed to be the notification service; any other sender throws
            // InvalidCastException.
            var notificationService = (ComponentEditNotificationService)sender;
            var envoy = componentEnvoyChangedEventArgs.Envoy;
            // Fire-and-forget: the event returns before the rename work finishes, and the work is
            // tracked by the started and finished events.
            AsyncHelpers.IgnoreAwait(HandleComponentNameChangedAsync(notificationService, envoy));
        }

        private async Task HandleComponentNameChangedAsync(ComponentEditNotificationService notificationService, Envoy envoy)
        {
            IEnumerable<ILockedSourceFile> sourceFiles = null;
            // Started must always pair with Finished, which the finally block guarantees even if
            // loading or notification throws.
            notificationService.ComponentRenameStartedEventFired();
            try
            {
                // If the envoy is an envoy manager, loading it will update the source model with any new paths that should be updated,
                // before notifying dependent components of a name change.
                sourceFiles = await LoadEnvoyManagersRecursivelyAsync(envoy);

                // Dependents are notified only after the nested envoy managers are loaded, so they
                // see the updated paths.
                await NotifyMembersOfComponentNameChangeAsync(envoy);
            }
            finally
            {
                // The loaded files stay locked for the whole notification and are disposed
                // together; if loading threw, sourceFiles is null and nothing is disposed here.
                sourceFiles?.ForEach(lockedSourceFile => lockedSourceFile?.Dispose());
                notificationService.ComponentRenameFinishedEventFired();
            }
        }

        /// <summary>
        /// Depth-first over nested envoy managers, with each level loaded before its children are
        /// visited.
        /// </summary>
        private async Task<IEnumerable<ILockedSourceFile>> LoadEnvoyManagersRecursivelyAsync(Envoy envoy)
        {
            var envoyManager = envoy.GetReferencedEnvoyManager() as EnvoyManagerFile;
            // A non-file or missing manager yields an empty sequence, so recursion stops at
            // leaves.
            var subEnvoyManagerEnvoys = envoyManager?.EnvoyManagerReferencesInSourceFile ?? Enumerable.Empty<Envoy>();

            var lockedSourceFiles = new List<ILockedSourceFile>();

            // A load failure skips that child, but the recursion below still visits it.
            foreach (var subEnvoyManagerEnvoy in subEnvoyManagerEnvoys)
            {
                try
                {
                    lockedSourceFiles.Add(await subEnvoyManagerEnvoy.LoadAsync());
                }
                catch (EnvoyLoadException)
                {
                    // We may encounter components with envoy managers as envoys that do not have valid paths.
                    // This can happen with an inlined component currently. Catch load exception here to proceed.
                }
            }

            foreach (var subEnvoyManagerEnvoy in subEnvoyManagerEnvoys)
            {
                // Locked files from deeper levels are appended after this level's, and all are
                // returned to the caller for disposal.
                lockedSourceFiles.AddRange(await LoadEnvoyManagersRecursivelyAsync(subEnvoyManagerEnvoy));
            }

            return lockedSourceFiles;
        }

        private async Task NotifyMembersOfComponentNameChangeAsync(Envoy envoy)
        {
            var envoyManager = envoy.GetReferencedEnvoyManager() as EnvoyManagerFile;
            if (envoyManager != null)
            {
                // The list is copied while locked so the awaits below run without holding the
                // hierarchy lock.
                List<Envoy> allJoinedEnvoys = null;
                using (var hierarchyLockingManager = new SourceModelHierarchyLockingManager())
                {
                    allJoinedEnvoys = envoyManager.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers(hierarchyLockingManager)
                        .OfType<Envoy>().ToList();
                }

                foreach (var childEnvoy in allJoinedEnvoys)
                {
                    var childCompilerService = childEnvoy.GetCompilerService();
                    if (childCompilerService != null)
                    {
                        // Children are notified one at a time, in breadth-first order.
                        await childCompilerService.HandleOwningComponentNameChangedAsync();
                    }
                }
            }
        }

        /// <summary>
        /// The name of the symbol that refers to the subtype of this component.
        /// </summary>
        public static readonly string ComponentSubtypeCompileSymbolName = "ComponentSubtype";
    }
}
