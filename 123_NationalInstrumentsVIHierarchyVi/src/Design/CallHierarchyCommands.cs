/*
 * Opens a call hierarchy document for a VI from two shell commands. The context-menu command acts
 * on the envoy carried by its parameter, and the View-menu command acts on a target taken from the
 * active project. Both paths run one of the ShowHierarchyAsync overloads, started without
 * awaiting. Each overload finds or creates a CallHierarchyDocument for a parent envoy and opens
 * it, then awaits a dependency graph from the document's root diagram. It then applies that graph
 * inside one committed transaction, centers the root nodes and discards the diagram's recorded
 * transactions.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.HierarchyViewer.Resources;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Threading.Tasks;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Linking;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Contains Call Hierarchy commands.
    /// </summary>
    public static class CallHierarchyCommands
    {
        /// <summary>
        /// Command for showing the <see cref="CallHierarchyDocument"/>.
        /// Exists to have a custom command UI for the document in the Project Explorer's context menu.
        /// </summary>
        public static readonly ICommandEx ShowCallHierarchyCommand = new ShellRelayCommand(OnShowCallHierarchy, CanShowCallHierarchy)
        {
            LabelTitle = LocalizedStrings.ShowCallHierarchyCommand_Name,
            UniqueId = LocalizationHelpers.NotLocalized("NI.CallHierarchyViewer:ShowHierarchyDiagramCommand"),
            Weight = 0.6
        };

        /// <summary>
        /// Command for showing the <see cref="CallHierarchyDocument"/> from the View menu.
        /// </summary>
        public static readonly ICommandEx ShowCallHierarchyViewMenuCommand = new ShellRelayCommand(OnShowCallHierarchyViewMenu, CanShowCallHierarchyViewMenu)
        {
            MenuParent = MenuPathCommands.ViewMenu,
            Weight = 0.55,
            LabelTitle = LocalizedStrings.ShowCallHierarchyCommandViewMenu_Name,
            UniqueId = LocalizationHelpers.NotLocalized("NI.CallHierarchyViewer:ShowCallHierarchyViewMenuCommand")
        };

        /// <summary>
        /// Enables the context-menu command only when the envoy taken from the command parameter is
        /// a VI, using the same test the handler repeats before acting.
        /// </summary>
        private static bool CanShowCallHierarchy(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = HierarchyViewerCommandExtensions.GetPreferredEnvoyFromCommandParameter(parameter);
            return IsEnvoySupportedOnCallHierarchy(envoy);
        }

        /// <summary>
        /// Ignores the selection: the View-menu command is enabled whenever the document manager's
        /// active project is not the default one.
        /// </summary>
        private static bool CanShowCallHierarchyViewMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            return !project.IsDefault;
        }

        /// <summary>
        /// Repeats the default-project check because execution is not guarded by the enablement
        /// result here; in that case it reports an internal error and does nothing.
        /// </summary>
        private static void OnShowCallHierarchyViewMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            if (project.IsDefault)
            {
                Log.ReportErrorInternal(248612981u, $"If project is null or default, {nameof(CanShowCallHierarchyViewMenu)} would have returned false and this method wouldn't have been called");
                return;
            }

            // A null target means nothing is shown, with no error reported.
            var projectTarget = HierarchyViewerCommandExtensions.GetTargetForShowingHierarchy(project);
            var documentManager = host.GetSharedExportedValueOrDefault<IDocumentManager>();

            if (projectTarget != null)
            {
                // IgnoreAwait lets the handler return at once while the document is opened and
                // filled asynchronously.
                AsyncHelpers.IgnoreAwait(ShowHierarchyAsync(documentManager, projectTarget));
            }
        }

        private static void OnShowCallHierarchy(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A missing host or missing document manager ends the command silently.
            var documentManager = host?.GetSharedExportedValueOrDefault<IDocumentManager>();
            if (documentManager is null) {return; }

            var envoy = HierarchyViewerCommandExtensions.GetPreferredEnvoyFromCommandParameter(parameter);

            if (!IsEnvoySupportedOnCallHierarchy(envoy))
            {
                return;
            }

            AsyncHelpers.IgnoreAwait(ShowHierarchyAsync(documentManager, envoy));
        }

        /// <summary>
        /// The document is found or created for the parent of startEnvoy, while the dependency
        /// graph is built from startEnvoy itself.
        /// </summary>
        internal static async Task ShowHierarchyAsync(IDocumentManager documentManager, Envoy startEnvoy)
        {
            var envoy = HierarchyViewerCommandExtensions.GetParentEnvoy(startEnvoy);
            var newViewerDocument =
                HierarchyDocumentHelper.FindOrCreateHierarchyDocument<CallHierarchyDocument>(envoy,
                    CallHierarchyDefinition.ModelDefinitionTypeKeyword);
            // Opens the document before the graph is awaited, so it is already open while it is
            // being filled.
            documentManager.EditDocument(newViewerDocument, true);

            var diagram = newViewerDocument.HierarchyDefinition.RootDiagram;

            var graph = await diagram.InitializeDependencyGraphAsync(startEnvoy);
            // The order matters: the hierarchy is applied and committed first, then centered on
            // its root nodes, and only then are the transactions discarded.
            InitializeOrUpdateHierarchyTransacted(diagram, graph);
            newViewerDocument.ActiveEditControl.TryCenterRootNodes(diagram);
            diagram.TransactionManager.DiscardAllTransactions();
        }

        /// <summary>
        /// Differs from the envoy overload only in its inputs: the document envoy comes from
        /// casting the target to IQualifiedScopeService, which must succeed, and the graph is built
        /// from the target.
        /// </summary>
        internal static async Task ShowHierarchyAsync(IDocumentManager documentManager, ITargetScopeService target)
        {
            var envoy = HierarchyViewerCommandExtensions.GetParentEnvoy(((IQualifiedScopeService)target).Envoy);
            var newViewerDocument =
                HierarchyDocumentHelper.FindOrCreateHierarchyDocument<CallHierarchyDocument>(envoy,
                    CallHierarchyDefinition.ModelDefinitionTypeKeyword);
            documentManager.EditDocument(newViewerDocument, true);

            var diagram = newViewerDocument.HierarchyDefinition.RootDiagram;

            var graph = await diagram.InitializeDependencyGraphAsync(target);
            InitializeOrUpdateHierarchyTransacted(diagram, graph);
            newViewerDocument.ActiveEditControl.TryCenterRootNodes(diagram);
            diagram.TransactionManager.DiscardAllTransactions();
        }

        /// <summary>
        /// Expects a non-null envoy and returns true only when its model definition type equals the
        /// VI keyword.
        /// </summary>
        internal static bool IsEnvoySupportedOnCallHierarchy(Envoy envoy)
        {
            return envoy.ModelDefinitionType == VirtualInstrument.ModelDefinitionTypeKeyword;
        }

        private static void InitializeOrUpdateHierarchyTransacted(HierarchyDiagram hierarchyDiagram, HierarchyGraph graph)
        {
            // If InitializeOrUpdateHierarchy throws, Commit is skipped and the using block
            // disposes the uncommitted transaction.
            using (var transaction = hierarchyDiagram.TransactionManager.BeginTransaction("Create and layout hierarchy diagram", TransactionPurpose.Default))
            {
                hierarchyDiagram.InitializeOrUpdateHierarchy(graph);
                transaction.Commit();
            }
        }
    }
}
