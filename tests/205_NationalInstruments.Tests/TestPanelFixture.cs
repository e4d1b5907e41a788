using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TestPanel.Design;

namespace NationalInstruments.TestPanel.Tests
{
    /// <summary>A node the test panel factory of the tests names.</summary>
    public sealed class PanelNode : Node
    {
        public const string Kind = "Tests.PanelNode";

        public override string SpecificKind => Kind;
    }

    /// <summary>A node no test panel factory names.</summary>
    public sealed class PlainNode : Node
    {
    }

    /// <summary>The diagram the tests' nodes stand on.</summary>
    public sealed class TestDiagram : Definition
    {
        private readonly OwnerComponentCollection _components;

        public TestDiagram()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public static TestDiagram Create(IElementCreateInfo info)
        {
            var diagram = new TestDiagram();
            diagram.Init(info);
            return diagram;
        }
    }

    /// <summary>The panel of the tests: a mode tree of a measurement, its title after the function selected.</summary>
    public sealed class FakePanel : ITestPanelProvider
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public FakePanel(ICompositionHost host, TestPanelModeSelectionInfo modes, string selected)
        {
            TestPanelHost = host;
            ModeSelections = modes;
            SelectedFunctionIdentifier = selected;
        }

        public PlatformVisual Visual => PlatformVisual.NullVisual;

        public ICompositionHost TestPanelHost { get; }

        public string TestPanelTitle => "Panel: " + SelectedFunctionIdentifier;

        public int TestPanelHeight => 0;

        public int PreviewDiagramHeight => 0;

        public QualifiedName PreviewSourceFileName => null;

        public TestPanelModeSelectionInfo ModeSelections { get; }

        public string SelectedFunctionIdentifier { get; set; }

        public void InitializeFromTargetNode(NodeViewModel targetNodeViewModel)
        {
        }

        public void BindToPreview(ITestPanelDiagramPreviewProvider preview)
        {
        }

        public Node CreateConfiguredNode(ICompositionHost host) => null;

        public void DetachFromContainer()
        {
        }

        public void SetInputData(string terminalName, IDataElement dataElement)
        {
        }
    }

    /// <summary>The test panel factory of the tests' panel nodes; a node is supported unless the test says otherwise.</summary>
    [ExportTestPanelProviderFactory(PanelNode.Kind)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FakePanelFactory : ITestPanelProviderFactory
    {
        public bool Supported { get; set; } = true;

        public NodeSupportInformation GetNodeSupportInformation(Node node) => new NodeSupportInformation { IsSupported = Supported };

        public Task<ITestPanelProvider> CreateTestPanelProviderAsync(ICompositionHost host)
        {
            return Task.FromResult<ITestPanelProvider>(new FakePanel(host, null, "Measure"));
        }
    }

    /// <summary>The application's feature set of the tests: it lets every command run.</summary>
    [Export(typeof(IApplicationFeatureSet))]
    public sealed class FakeFeatureSet : PushCommandContent, IApplicationFeatureSet, IQueryService
    {
        public QueryResult<T> QueryService<T>() where T : class => new QueryResult<T>(this as T);

        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "Tests";

        public IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>
    /// The shell as the tests compose it: the document manager of an active project, the test panel's assembly added to the
    /// composition as the program adds its plug-ins, and a diagram in a diagram editor with a node view model.
    /// </summary>
    public sealed class TestPanelShell
    {
        public TestPanelShell(Node node = null)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DocumentManager), typeof(FileTypeManager),
                typeof(FakeFeatureSet), typeof(FakePanelFactory),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory")));
            ((ICompositionHost)host).AddToComposition(typeof(TestPanelDocument).Assembly);
            Host = host;
            DocumentManager = (DocumentManager)host.GetSharedExportedValue<IDocumentManager>();
            Project = new Project(host, null, null);
            DocumentManager.ActiveProject = Project;

            Node = node ?? new PanelNode();
            var envoy = new EmbeddedDefinitionReference { Name = new QualifiedName("Main.gvi") };
            Project.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                var diagram = TestDiagram.Create(ElementCreateInfo.ForNew);
                envoy.SetEmbeddedDefinition(diagram);
                Project.AddEnvoy(envoy);
                diagram.AddComponent(Node);
            });

            Site = new DocumentEditSite(host);
            var diagramDocument = DocumentManager.BindDocument(envoy);
            EditControl = new DocumentEditControl();
            // The edit control stays out of the site: the WPF stand-ins have no attached properties to find it by.
            EditControl.Initialize(new DocumentEditControlInfo<DocumentEditControl>("Tests.Diagram", diagramDocument, envoy.ReferenceDefinition, "Diagram", null, null, null), null);
            NodeViewModel = new NodeViewModel(Node) { ParentViewModel = new DesignerEditControlViewModel(EditControl) };
        }

        public ICompositionHost Host { get; }

        public DocumentManager DocumentManager { get; }

        public Project Project { get; }

        public Node Node { get; }

        public DocumentEditSite Site { get; }

        public DocumentEditControl EditControl { get; }

        public NodeViewModel NodeViewModel { get; }

        public FakePanelFactory Factory => (FakePanelFactory)Host.GetExports<ITestPanelProviderFactory>().Single().Value;

        /// <summary>Gets the node commands the test panel pushes (the shell asks every pushed content on a double-click).</summary>
        public IPushCommandContent NodeCommands => Host.GetExports<IPushCommandContent>().Select(export => export.Value)
            .Single(content => content.GetType().Assembly == typeof(TestPanelDocument).Assembly);

        /// <summary>Gets the command the node commands put in the configuration pane of the selected node, or null.</summary>
        public ShellSelectionCommand OpenTestPanelCommand
        {
            get
            {
                var pane = new CommandContentBuilder(new IViewModel[] { NodeViewModel }, null);
                ((PushCommandContent)NodeCommands).CreateCommandContentForElement(pane);
                return pane.CommandContents.SelectMany(Flatten).OfType<ShellSelectionCommand>().SingleOrDefault();
            }
        }

        /// <summary>Runs the configuration pane's test panel command on the selected node, as the shell runs it.</summary>
        public void OpenTestPanel()
        {
            OpenTestPanelCommand.Execute(new BaseCommandParameter(), new IViewModel[] { NodeViewModel }, Host, Site);
        }

        private static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        /// <summary>Makes the node's test panel document, as the node commands do before they show it.</summary>
        public TestPanelDocument CreatePanelDocument() => TestPanelHelper.CreateTestPanelDocument(NodeViewModel, Project, DocumentManager);

        /// <summary>Gets the open test panel documents.</summary>
        public IEnumerable<TestPanelDocument> OpenPanels => DocumentManager.OpenDocuments.OfType<TestPanelDocument>();
    }
}
