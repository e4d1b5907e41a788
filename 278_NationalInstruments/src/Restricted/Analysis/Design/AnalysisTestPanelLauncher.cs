/*
 * Opens a test panel for an analysis node. The node is placed on the block diagram of a new VI
 * created in a separate test panel host, and a view model is built from the node. A test panel
 * document is made against the active project, and a provider factory is chosen by the node's
 * specific kind and its support check. The provider receives the given terminal data, and closing
 * the panel shuts the VI holding the node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal static class AnalysisTestPanelLauncher
    {
        public static async Task LaunchTestPanelAsync<T>(ICompositionHost host, T node, Func<T, NodeViewModel> viewModelCreator, string terminalName, IDataElement dataElement)
            where T : Node
        {
            // A separate composition host is created for the test panel, and the VI holding the
            // node lives there rather than in the caller's host.
            ICompositionHost testPanelHost = await host.GetSharedExportedValue<NationalInstruments.VI.Design.TestPanelHostProvider>().CreateTestPanelHostAsync();

            // This document is captured by the TestPanelClosed callback below, which is the only
            // place it gets closed.
            VIDocument targetNodeVIDocument = CreateTargetNodeInTestPanelHost(testPanelHost, node);

            NodeViewModel viewModel = viewModelCreator(node);

            Project project = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;

            var settings = new TestPanelLaunchSettings
            {
                ExpandPreview = false,
                ShowUpdateButton = false,
                TestPanelClosed = () => CloseTargetNodeVI(targetNodeVIDocument)
            };

            // Only the first filter returned by the query is consulted; if none is registered,
            // every node counts as supported.
            TestPanelOptionsMessages unsupportedNodeMessages = new TestPanelOptionsMessages();
            bool isNodeSupported = false;
            QueryResult<ITestPanelOptionsFilter> testPanelOptionsFilters = host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<ITestPanelOptionsFilter>();
            ITestPanelOptionsFilter filter = testPanelOptionsFilters.FirstOrDefault();
            if (filter != null)
            {
                isNodeSupported = filter.GetIsNodeSupported(viewModel.Model.SpecificKind, out unsupportedNodeMessages);
            }
            else
            {
                isNodeSupported = true;
            }

            // An unsupported node still gets a panel: the copy button is hidden and the filter's
            // message, link text and URL are shown instead.
            if (!isNodeSupported)
            {
                settings.ShowCopyButton = false;
                settings.UnsupportedNodeMessage = unsupportedNodeMessages.Message;
                settings.UnsupportedNodeLinkText = unsupportedNodeMessages.LinkText;
                settings.UnsupportedNodeUrl = unsupportedNodeMessages.Url;
            }

            // Without an active project, no test panel document is created and nothing is shown.
            if (project != null)
            {
                TestPanelDocument testPanelDocument = TestPanelHelper.CreateTestPanelDocument(viewModel, project, host.GetSharedExportedValue<IDocumentManager>());

                if (testPanelDocument != null)
                {
                    IEnumerable<Lazy<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>> factories =
                        host.GetExports<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>();

                    var testPanelProviderFactory = GetTestPanelProviderFactoryForNode(viewModel, factories);

                    ITestPanelProvider provider = await testPanelProviderFactory.CreateTestPanelProviderAsync(host);

                    if (provider != null)
                    {
                        // The terminal name and data element become the provider's input before
                        // the panel is displayed.
                        provider.SetInputData(terminalName, dataElement);

                        var servicesProvider = new BaseTestPanelServices(provider, typeof(VIDiagramControl));
                        TestPanelHelper.ShowTestPanelDocument(provider, testPanelDocument, servicesProvider, settings);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps exports whose metadata lists the node's specific kind, then takes the first whose
        /// factory reports support for the model. Reading Value creates each lazy factory in turn
        /// until one matches.
        /// </summary>
        private static ITestPanelProviderFactory GetTestPanelProviderFactoryForNode(
            NodeViewModel viewModel,
            IEnumerable<Lazy<ITestPanelProviderFactory, ITestPanelProviderFactoryMetaData>> factories)
        {
            return factories.Where(f => f.Metadata.SpecificKinds.Contains(viewModel.Model.SpecificKind))
                            .FirstOrDefault(f => f.Value.GetNodeSupportInformation(viewModel?.Model).IsSupported).Value;
        }

        private static VIDocument CreateTargetNodeInTestPanelHost<T>(ICompositionHost testPanelHost, T node) where T : Node
        {
            // The new VI comes from the test panel host's document manager, not from the caller's
            // host.
            var targetNodeVIDocument = NationalInstruments.Core.AsyncHelpers.GetImmediateResult(testPanelHost.GetSharedExportedValue<IDocumentManager>().CreateNewVIAsync());

            // The node is added inside a user transaction, which is committed before the using
            // block disposes it.
            using (IActiveTransaction activeTransaction = targetNodeVIDocument.VirtualInstrument.TransactionManager.BeginTransaction("Adding analysis node to BD", TransactionPurpose.User))
            {
                targetNodeVIDocument.VirtualInstrument.BlockDiagram.AddNode(node);
                activeTransaction.Commit();
            }

            return targetNodeVIDocument;
        }

        private static void CloseTargetNodeVI(VIDocument targetNodeVIDocument)
        {
            if (targetNodeVIDocument != null)
            {
                // Each editor is cleaned up before the list is cleared and the document is closed.
                foreach (var editor in targetNodeVIDocument.Editors)
                {
                    editor.Cleanup();
                }
                targetNodeVIDocument.Editors.Clear();
                targetNodeVIDocument.Close(false, false);
            }
        }
    }
}
