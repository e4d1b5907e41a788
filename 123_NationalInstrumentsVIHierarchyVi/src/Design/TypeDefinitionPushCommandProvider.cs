/*
 * Supplies class hierarchy commands to the shell, exported with part metadata that names a
 * required feature toggle. The context menu of a project item gets a View in Class Hierarchy entry
 * when the item's envoy has a type definition cache service. The application content always adds a
 * View-menu Show Class Hierarchy command. Both commands end in ShowClassHierarchyAsync, which
 * finds or creates a ClassHierarchyDocument for a target, opens it, and starts its
 * InitializeOrUpdateHierarchyAsync, passing the envoy when there is one.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.Design;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.HierarchyViewer.Resources;
using NationalInstruments.VI.HierarchyViewer.SourceModel;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Push command provider for the class hierarchy commands
    /// </summary>
    [ExportPushCommandContent]
    [PartMetadata("RequiredFeatureToggle", "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer")]
    public class TypeDefinitionPushCommandProvider : PushCommandContent
    {
        /// <summary>
        /// View in Class Hierarchy command's unique ID
        /// </summary>
        public static readonly string ViewInClassHierarchyCommandUniqueId = LocalizationHelpers.NotLocalized("NI.TypeDefinitions:TypeDefinitionProjectItemViewInClassHierarchyCommand");

        /// <summary>
        /// Show Class Hierarchy command's unique ID
        /// </summary>
        public static readonly string ShowClassHierarchyCommandUniqueId = LocalizationHelpers.NotLocalized("NI.TypeDefinitions:ViewMenuShowClassHierarchyCommand");

        /// <summary>
        /// Add a context menu item when the right click is over a typedef.
        /// </summary>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // Add option to launch class hierarchy viewer
            if (sourceVisual.DataContext is ProjectItemViewModel viewModel && viewModel.Envoy != null &&
                TypeDefinitionCacheService.GetCacheService(viewModel.Envoy) != null)
            {
                // Makes the item's envoy the command parameter, which the enablement check and
                // handler read back through GetPreferredEnvoyFromCommandParameter.
                var command = new ShellCommandInstance(ViewInClassHierarchyCommand, viewModel.Envoy)
                {
                    Weight = 0.9
                };

                context.Add(command);
            }

            // Base content is added after the class hierarchy entry.
            base.CreateContextMenuContent(context, sourceVisual);
        }

        /// <summary>
        /// Add an option to show the hierarchy with the current selection as root
        /// </summary>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            // Adds the View-menu command with no selection test; whether it is enabled is decided
            // later by CanShowClassHierarchy.
            base.CreateApplicationContent(context);

            context.Add(ShowClassHierarchyCommand);
        }

        #region Static Commands

        /// <summary>
        /// View in Class Hierarchy command
        /// </summary>
        public static readonly ICommandEx ViewInClassHierarchyCommand = new ShellRelayCommand(ViewClassHierarchyCommandHandler, CanExecuteViewClassHierarchy)
        {
            LabelTitle = LocalizedStrings.ViewInClassHierarchyCommand_Name,
            UniqueId = ViewInClassHierarchyCommandUniqueId
        };

        /// <summary>
        /// A null envoy disables the command. Otherwise the result comes from IsUserDefinedClass,
        /// which reports false while its check is still pending.
        /// </summary>
        private static bool CanExecuteViewClassHierarchy(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = HierarchyViewerCommandExtensions.GetPreferredEnvoyFromCommandParameter(parameter);
            if (envoy is null)
            {
                return false;
            }

            return IsUserDefinedClass(envoy);
        }

        private static void ViewClassHierarchyCommandHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = HierarchyViewerCommandExtensions.GetPreferredEnvoyFromCommandParameter(parameter);
            // The hierarchy is shown without awaiting, so the handler returns before the document
            // is filled.
            AsyncHelpers.IgnoreAwait(ShowClassHierarchyAsync(host, envoy));
        }

        /// <summary>
        /// Show Class Hierarchy command
        /// </summary>
        public static readonly ICommandEx ShowClassHierarchyCommand = new ShellRelayCommand(OnShowClassHierarchy, CanShowClassHierarchy)
        {
            MenuParent = MenuPathCommands.ViewMenu,
            Weight = 0.6,
            LabelTitle = LocalizedStrings.ShowClassHierarchyCommand_Name,
            UniqueId = ShowClassHierarchyCommandUniqueId
        };
        /// <summary>
        /// Ignores the selection: the command is enabled whenever the active project is not the
        /// default one.
        /// </summary>
        private static bool CanShowClassHierarchy(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            return !project.IsDefault;
        }

        private static void OnShowClassHierarchy(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            if (project.IsDefault)
            {
                // Reached only when execution bypasses the enablement check; it reports an
                // internal error and does nothing.
                Log.ReportErrorInternal(1778879916u, $"If project is null or default, {nameof(CanShowClassHierarchy)} would have returned false and this method wouldn't have been called");
                return;
            }

            // A null target means nothing is shown.
            var selectedClassTarget = HierarchyViewerCommandExtensions.GetTargetForShowingHierarchy(project);
            if (selectedClassTarget != null)
            {
                AsyncHelpers.IgnoreAwait(ShowClassHierarchyAsync(host, selectedClassTarget));
            }
        }
        #endregion

        /// <summary>
        /// The document is chosen by the envoy's owning true target scope, so envoys in the same
        /// target share one document. The envoy itself is then passed to the update.
        /// </summary>
        internal static Task ShowClassHierarchyAsync(ICompositionHost host, Envoy envoy)
        {
            var target = envoy.GetOwningTrueTargetScope();
            var classHierarchyDocument = FindOrCreateClassHierarchyDocument(host, target);
            return classHierarchyDocument.InitializeOrUpdateHierarchyAsync(envoy);
        }

        /// <summary>
        /// Without an envoy, the parameterless update is called on the target's document.
        /// </summary>
        internal static Task ShowClassHierarchyAsync(ICompositionHost host, ITargetScopeService target)
        {
            var classHierarchyDocument = FindOrCreateClassHierarchyDocument(host, target);
            return classHierarchyDocument.InitializeOrUpdateHierarchyAsync();
        }

        /// <summary>
        /// Returns null when no document manager is available; otherwise it returns the document
        /// after opening it.
        /// </summary>
        private static ClassHierarchyDocument FindOrCreateClassHierarchyDocument(ICompositionHost host,
            ITargetScopeService target)
        {
            var documentManager = host.GetSharedExportedValueOrDefault<IDocumentManager>();
            if (documentManager is null)
            {
                return null;
            }

            // The document is keyed by the target's default build spec envoy when one exists, and
            // otherwise by the target's own envoy, which needs the target to implement
            // IQualifiedScopeService.
            var envoyForDocument = target.GetDefaultBuildSpecEnvoy() ?? ((IQualifiedScopeService)target).Envoy;
            var newViewerDocument =
                HierarchyDocumentHelper.FindOrCreateHierarchyDocument<ClassHierarchyDocument>(envoyForDocument,
                    ClassHierarchyDefinition.ModelDefinitionTypeKeyword);
            documentManager.EditDocument(newViewerDocument, true);
            return newViewerDocument;
        }

        /// <summary>
        /// Answers synchronously without blocking on the async check.
        /// </summary>
        private static bool IsUserDefinedClass(Envoy envoy)
        {
            var task = ClassHierarchyHelper.IsUserDefinedClassAsync(envoy);
            // Captures completion before anything else, so a task still running counts as false
            // even if it finishes a moment later.
            var isCompleted = task.IsCompleted;
            // The task may still be running, so it is handed to IgnoreAwait rather than awaited.
            AsyncHelpers.IgnoreAwait(task);

            // Result is read only for a task that has completed without faulting, so this line
            // never waits. A faulted check yields false.
            return isCompleted && !task.IsFaulted && task.Result;
        }
    }
}
