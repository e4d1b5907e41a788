using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Handle adding the commands to the command bar and context menu.
    /// Execute the command bar button and context menu
    /// </summary>
    [ExportPushCommandContent]
    [PartMetadata("ExportIdentifier", "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}")]
    [BindsToKeyword("NationalInstruments.Shell.DocumentEditControl")]
    internal class TestPanelNodeCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Shows the TestPanel for this node.
        /// </summary>
        public static readonly ICommandEx OpenTestPanelCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) =>
            {
                // Only the first selected item is used; a non-node selection gives null, which
                // ShowTestPanelAsync ignores.
                var node = selection.First() as NodeViewModel;
                // Fire-and-forget so the menu handler returns at once; exceptions are not observed
                // here.
                AsyncHelpers.IgnoreAwait(ShowTestPanelAsync(site, node, host));
            })
        {
            PopupMenuParent = NodeViewModel.OpenPopupMenuCommand,
            LabelTitle = LocalizedStrings.DocumentCommands_TestPanel,
            UniqueId = "NI.NodeCommands:OpenTestPanel",
            Weight = 10.2,
        };

        /// <summary>
        /// All the available TestPanelProviderFactories.
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>> TestPanelProviderFactories { get; set; }

        /// <summary>
        /// Adds the Test Panel command in the ConfigurationPane
        /// </summary>
        /// <param name="context">The command presentation context to create the command content in.</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);

            //Only show the Test Panel commands for NodeViewModel.
            var nodeviewModel = context.Selection.FirstOrDefault() as NodeViewModel;
            // Hides the command when no factory lists this node's SpecificKind, so an unsupported
            // node shows nothing.
            if (nodeviewModel == null || !TestPanelFactoryExists(nodeviewModel))
                return;

            //Add commands to the ConfigurationPane
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
            {
                context.Add(OpenTestPanelCommand);
            }
        }

        /// <summary>
        /// Adds the open test panel command to the node.
        /// </summary>
        /// <param name="context">The command presentation context to create the command content in.</param>
        /// <param name="sourceVisual">The visual that triggered the command content creation.</param>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            //Only show the Test Panel commands for NodeViewModel.
            var nodeviewModel = context.Selection.FirstOrDefault() as NodeViewModel;
            if (nodeviewModel == null || !TestPanelFactoryExists(nodeviewModel))
                return;

            //Don't add the command if the active document is a test panel
            if (nodeviewModel.EditSite.ActiveDocument is TestPanelDocument)
                return;

            context.Add(NodeViewModel.OpenPopupMenuCommand);
            // SetWeight places the entry within the node popup menu that was added just above.
            context.Add(OpenTestPanelCommand.SetWeight(0.1));
        }

        /// <inheritdoc/>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // Double-click opens a panel only outside a test panel document and only for editable
            // documents; handled stays false otherwise so other exports can act.
            if (command == ShellCommands.DoubleClick && !(editSite.ActiveDocument is TestPanelDocument))
            {
                var nodeviewModel = (commandParameter as BaseCommandParameter)?.Parameter as NodeViewModel;

                //If nodeViewModel is null, leave the command to other exports
                if (nodeviewModel == null)
                    return;

                if (TestPanelFactoryExists(nodeviewModel) && !nodeviewModel.DocumentEditor.IsReadOnly)
                {
                    AsyncHelpers.IgnoreAwait(ShowTestPanelAsync(editSite, nodeviewModel, editSite.Host));
                    handled = true;
                }
            }
        }

        /// <inheritdoc/>
        public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // Disables the command for read-only documents. handled is set only when a node is
            // selected; other cases fall through to the base.
            if (command == OpenTestPanelCommand)
            {
                var selectionCommandParameter = commandParameter.QueryService<SelectionCommandParameter>().FirstOrDefault();
                if (selectionCommandParameter != null)
                {
                    var nodeviewModel = selectionCommandParameter.SelectedItems.FirstOrDefault() as NodeViewModel;
                    if (nodeviewModel != null)
                    {
                        handled = true;
                        return !nodeviewModel.DocumentEditor.IsReadOnly;
                    }
                }
            }

            return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        private static async Task ShowTestPanelAsync(DocumentEditSite site, NodeViewModel viewModel, ICompositionHost host)
        {
            //Dont try to launch the test panel on the IconFacade or if the viewModel is null
            if (viewModel == null || viewModel is IconFacadeViewModel)
                return;

            // The busy state covers the awaited open as well, since the using block spans the
            // await.
            using (site.SetBusy())
            {
                //If the test panel is already open, set focus to it, otherwise open it.
                if (TestPanelIsAlreadyOpen(viewModel, host))
                {
                    // A panel that is already open counts as handled, even when it was not brought
                    // to the front.
                    return;
                }

                //Open the test panel
                await OpenTestPanelAsync(viewModel, host);
            }
        }

        private static bool TestPanelIsAlreadyOpen(NodeViewModel viewModel, ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();

            //Find an open test panel document. If one is the current node (or empty) edit it.
            var panelDoc = documentManager.OpenDocuments.OfType<TestPanelDocument>().FirstOrDefault(d => d.NodeViewModel == viewModel || d.NodeViewModel == null);
            if (panelDoc == null)
                return false;

            //Set focus to the open panel
            if (panelDoc.ActiveViewer != null)
                documentManager.EditDocument(panelDoc, true);

            return true;
        }

        /// <summary>
        /// Opens the test panel for a particular node element.
        /// </summary>
        /// <param name="nodeViewModel">The node to show the Test Panel form.</param>
        /// <param name="host">The host.</param>
        /// <returns>Returns a task.</returns>
        private static async Task OpenTestPanelAsync(NodeViewModel nodeViewModel, ICompositionHost host)
        {
            // Exports come from the host here rather than from the imported property, so this
            // static path works without an instance.
            var factories = host.GetExports<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>();
            var factory = GetTestPanelProviderFactoryForNode(nodeViewModel, factories);
            if (factory == null)
                return;

            var supportInformation = factory.GetNodeSupportInformation(nodeViewModel.Model);
            if (!supportInformation.IsSupported)
            {
                // An unsupported node with an empty message returns silently.
                if (!string.IsNullOrEmpty(supportInformation.NotSupportedMessage))
                    NIMessageBox.Show(supportInformation.NotSupportedMessage, supportInformation.NotSupportedMessageCaption);
                return;
            }
            var provider = await factory.CreateTestPanelProviderAsync(host);
            if (provider == null)
                return;
            // Can return null when no project is active; it is passed on unchanged.
            var panelDoc = CreateTestPanelDocument(nodeViewModel, host);
            var testPanelServices = new BaseTestPanelServices(provider, nodeViewModel.DocumentEditor.EditorInfo.EditorType);
            var panelLaunchSettings = GetTestPanelLaunchSettings(nodeViewModel, host);

            TestPanelHelper.ShowTestPanelDocument(provider, panelDoc, testPanelServices, panelLaunchSettings);
        }

        private static TestPanelLaunchSettings GetTestPanelLaunchSettings(NodeViewModel viewModel, ICompositionHost host)
        {
            TestPanelLaunchSettings settings = new TestPanelLaunchSettings();

            TestPanelOptionsMessages message = new TestPanelOptionsMessages();
            bool isSupported = true;

            // With no filter registered, every node counts as supported and default settings are
            // used.
            var filter = host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ITestPanelOptionsFilter>().FirstOrDefault();

            if (filter != null)
                isSupported = filter.GetIsNodeSupported(viewModel.Model.SpecificKind, out message);
            if (!isSupported)
            {
                // Unsupported nodes open in preview-only form: the preview is expanded, the update
                // and copy buttons are hidden, and the filter's message and link are shown.
                settings.ExpandPreview = true;
                settings.ShowUpdateButton = false;
                settings.ShowCopyButton = false;
                settings.UnsupportedNodeMessage = message.Message;
                settings.UnsupportedNodeLinkText = message.LinkText;
                settings.UnsupportedNodeUrl = message.Url;
            }
            return settings;
        }

        /// <summary>
        /// Adds a test panel document to the document manager and project.
        /// Returns null if one cannot be added.
        /// </summary>
        /// <param name="viewModel">The specified node view model.</param>
        /// <param name="host">The host.</param>
        /// <returns>The created document, null if one cant be made.</returns>
        private static TestPanelDocument CreateTestPanelDocument(NodeViewModel viewModel, ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            var project = documentManager.ActiveProject;
            if (project == null)
                return null;

            return TestPanelHelper.CreateTestPanelDocument( viewModel, project, documentManager);
        }

        private bool TestPanelFactoryExists(NodeViewModel nodeviewModel)
        {
            return GetTestPanelProviderFactoryForNode(nodeviewModel, TestPanelProviderFactories) != null;
        }

        private static ITestPanelProviderFactory GetTestPanelProviderFactoryForNode(NodeViewModel nodeviewModel, IEnumerable<Lazy<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>> factories)
        {
            // Picks the first factory whose metadata lists the node's SpecificKind; with several
            // matches, export order decides. A null node looks up null.
            return factories.FirstOrDefault(f => f.Metadata.SpecificKinds.Contains(nodeviewModel?.Model.SpecificKind))?.Value;
        }
    }
}
