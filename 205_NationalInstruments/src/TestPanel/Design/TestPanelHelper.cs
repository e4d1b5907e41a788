using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using Envoy = NationalInstruments.SourceModel.Envoys.Envoy;
using Project = NationalInstruments.SourceModel.Envoys.Project;
using NationalInstruments.Restricted.TestPanel.Design;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Helper class for TestPanel operations
    /// </summary>
    public static class TestPanelHelper
    {
        /// <summary>
        /// Name of the TestPanel scope that holds all TestPanel envoys
        /// </summary>
        public static readonly string TestPanelScopeName = LocalizationHelpers.NotLocalized("TestPanelScope");

        /// <summary>
        /// Spawns a testpanel document.
        /// </summary>
        /// <param name="panelProvider">The panel provider.</param>
        /// <param name="panelDocument">The panel document.</param>
        /// <param name="service">The service.</param>
        /// <param name="launchSettings">Values that control the appearance of the test panel and type of callbacks that are supported.</param>
        public static void ShowTestPanelDocument(ITestPanelProvider panelProvider, TestPanelDocument panelDocument,
            IQueryService service, TestPanelLaunchSettings launchSettings)
        {
            // The document manager is resolved through the document's own composition host.
            var docMgr = panelDocument.Host.GetSharedExportedValue<IDocumentManager>();
            var creationInfo = new TestPanelDocumentEditControlCreationInfo
            {
                PanelProvider = panelProvider,
                ServiceProvider = service,
                LaunchSettings = launchSettings
            };

            // If the document is already open it is activated instead of opened again.
            var creationArgs = new EditDocumentInfo
            {
                ActivateExistingMode = ActivateExistingMode.ActivateExistingOrCreateNew,
                CreationInfo = creationInfo,
            };
            // Naming must precede EditDocument, because the default editor copies DocumentName
            // when it is created.
            panelDocument.SetDocumentName(panelProvider.TestPanelTitle);
            docMgr.EditDocument(panelDocument, creationArgs);
        }

        /// <summary>
        /// Returns the project's hidden scope for test panel elements, creating it on first use;
        /// later calls reuse it.
        /// </summary>
        internal static Envoy GetTestPanelScope(this Project project)
        {
            // Use/Create a scope to contain testpanel elements
            var existingScope = project.ChildScopes.OfType<Envoy>().Where(envoy => TargetScopeServiceHelpers.IsTargetScopingEnvoy(envoy)).FirstOrDefault(child => child.Name.Equals(new QualifiedName(TestPanelScopeName)));
            // Only target-scoping child scopes with exactly this name count; a match is compared
            // by ordinal name equality.
            if (existingScope == null)
            {
                // Create a new Scope under project.
                using (IActiveTransaction transaction = project.TransactionManager.BeginTransaction("Creating special scope for test panel behind the scenes work.", TransactionPurpose.Runtime))
                {
                    // Created in its own runtime transaction, which is committed and discarded so
                    // it does not become an undo step.
                    existingScope = project.AddNewScope(TestPanelScopeName, new QualifiedName(TestPanelScopeName)).Envoy;
                    transaction.CommitAndDiscardUnsafely();
                }
            }

            return existingScope;
        }

        /// <summary>
        /// Creates a test panel test panel document.
        /// </summary>
        /// <param name="nodeViewModel">The node view model.</param>
        /// <param name="project">The project.</param>
        /// <param name="documentManager">The document manager.</param>
        /// <returns>TestPanel Document object.</returns>
        public static TestPanelDocument CreateTestPanelDocument(NodeViewModel nodeViewModel,
                                                          Project project,
                                                          IDocumentManager documentManager)
        {
            // The scope is looked up or created in a separate transaction before the grouping
            // envoy is added.
            var scopeEnvoy = GetTestPanelScope(project);

            // Create a dummy envoy under the special test panel scope for grouping
            // the test elements being deployed.
            Envoy dummyEnvoyForGrouping;
            using (IActiveTransaction transaction = project.TransactionManager.BeginTransaction("Adding a dummy envoy for grouping data elements",TransactionPurpose.Runtime))
            {
                // Each call adds a new envoy named after the node, so opening the panel twice for
                // one node creates two envoys.
                dummyEnvoyForGrouping = scopeEnvoy.AddNewEmbeddedDefinitionReference("TestPanelDocument", new QualifiedName(nodeViewModel.Name), NameUniqueness.LocalToScope);
                // Marked non-persistent so the envoy is not saved with the project.
                dummyEnvoyForGrouping.SetPersistent(false);
                transaction.CommitAndDiscardUnsafely();
            }

            // Binding through the document type creates a TestPanelDocument; an "as" cast returns
            // null for any other document, and the next line would then throw.
            var testPanelDocument = documentManager.BindDocument(dummyEnvoyForGrouping) as TestPanelDocument;            
            testPanelDocument.NodeViewModel = nodeViewModel;
            return testPanelDocument;
        }

    }
}
