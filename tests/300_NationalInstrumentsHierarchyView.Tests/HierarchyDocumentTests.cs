/*
 * Opens a hierarchy document over a diamond hierarchy, in which Main calls Sub and Util and both
 * call Leaf, and drives its tool bar commands and its nodes' and wires' view models.
 * OpenDiamondAsync shows the hierarchy through HierarchyFixture and embeds its definition in a new
 * envoy in the fixture's project. It then initializes the document to that envoy, composes the
 * test feature set into the project's host, and hosts the document in an edit site whose selection
 * parameter the commands read. From then on, diagram edits go through the diagram's own
 * transaction manager.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.HierarchyViewer
{
    /// <summary>A hierarchy document of the tests, as a viewer's document derives from the base.</summary>
    public sealed class TestHierarchyDocument : HierarchyDocument
    {
    }

    /// <summary>The application's feature set: every command runs as its handler says.</summary>
    public sealed class HierarchyTestFeatureSet : IApplicationFeatureSet
    {
        /// <summary>
        /// Returning false means that elements and properties the model does not know are not
        /// parsed.
        /// </summary>
        public bool AllowParsingOfUnknownElementsAndProperties => false;

        public string ApplicationNameIdentifier => "Test";

        /// <summary>
        /// Each envoy edits only itself, because the returned sequence holds just the envoy passed
        /// in.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SourceModel.Envoys.Envoy> SelectEnvoysForEdit(SourceModel.Envoys.Envoy envoy) => new[] { envoy };

        public NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;
    }

    /// <summary>
    /// The hierarchy document in an edit site: its tool bar commands (collapse all, expand all, labels, clean up), its
    /// nodes' view models (the expand button, selecting a node highlights the wires to it).
    /// </summary>
    public class HierarchyDocumentTests
    {
        /// <summary>Main calls Sub and Util, both call Leaf; the document over it is open in a site.</summary>
        private static async Task<(HierarchyFixture Fixture, TestHierarchyDocument Document, CheckableCommandParameter Parameter)> OpenDiamondAsync()
        {
            var fixture = new HierarchyFixture("Main", "Sub", "Util", "Leaf");
            fixture.Calls("Main", "Sub", "Util");
            fixture.Calls("Sub", "Leaf");
            fixture.Calls("Util", "Leaf");
            // The hierarchy is shown before the envoy exists, so the definition embedded below
            // already holds the laid-out diagram.
            await fixture.ShowAsync("Main");
            var envoy = new EmbeddedDefinitionReference();
            // Adding the envoy and embedding the definition happen in one top-level project
            // transaction, so the envoy never exists without its definition.
            fixture.Project.TransactionManager.TransactTopLevel("Add viewer", TransactionPurpose.User, () =>
            {
                envoy.Name = new QualifiedName("Viewer");
                fixture.Project.AddEnvoy(envoy);
                envoy.SetEmbeddedDefinition(fixture.Definition);
            });
            var document = new TestHierarchyDocument();
            // The commands reach the diagram through the site's document; the no-definition test
            // swaps that document to show it.
            document.InitializeToEnvoy(envoy);
            var batch = new CompositionBatch();
            batch.AddExportedValue<IApplicationFeatureSet>(new HierarchyTestFeatureSet());
            ((Composition.CompositionHost)fixture.Project.Host).Compose(batch);
            var editControl = new DocumentEditControl();
            var site = new DocumentEditSite(fixture.Project.Host) { DocumentEditor = new DocumentEditor(document) { Content = editControl } };
            // The control becomes the editor's content before it is initialized with the site that
            // holds that editor.
            editControl.Initialize(new HierarchyDocumentEditorInfo(document), site);
            var parameter = new CheckableCommandParameter();
            var scoped = new SelectionCommandParameter();
            scoped.Attach(Enumerable.Empty<IViewModel>(), site.Host, site);
            // The checkable parameter carries a selection parameter with an empty selection,
            // attached to the site; the commands query it to find the site and its document.
            parameter.AttachService(scoped);
            return (fixture, document, parameter);
        }

        /// <summary>A change of the diagram in the transactions of the document's envoy, which now holds it.</summary>
        private static void Transact(HierarchyFixture fixture, System.Action action)
        {
            // Each call is a single top-level user transaction, so one Undo reverts it whole.
            fixture.Diagram.TransactionManager.TransactTopLevel("Edit", TransactionPurpose.User, action);
        }

        [Fact]
        public async Task CollapseAllKeepsTheTopNodeExpandAllRebuildsTheHierarchyAndShowLabelSetsTheDiagramsLabels()
        {
            var (fixture, _, parameter) = await OpenDiamondAsync();
            Assert.Equal("Main", fixture.Diagram.StartEnvoyName);

            Assert.True(HierarchyDocumentCommands.CollapseAllCommand.CanExecute(parameter, null));
            HierarchyDocumentCommands.CollapseAllCommand.Execute(parameter, null);
            Assert.Equal(new[] { "Main" }, fixture.Diagram.HierarchyNodes.Select(n => n.UserVisibleName));
            Assert.False(fixture.Node("Main").IsShowingDependencies);
            Assert.Empty(fixture.Callees("Main"));

            // Expand all rebuilds the full hierarchy, which gives four nodes: Leaf appears once
            // even though both Sub and Util call it.
            HierarchyDocumentCommands.ExpandAllCommand.Execute(parameter, null);
            Assert.Equal(new[] { "Leaf", "Main", "Sub", "Util" }, fixture.Diagram.HierarchyNodes.Select(n => n.UserVisibleName).OrderBy(n => n));
            Assert.Equal(new[] { "Sub", "Util" }, fixture.Callees("Main"));

            parameter.IsChecked = true;
            HierarchyDocumentCommands.ShowLabelCommand.Execute(parameter, null);
            Assert.True(fixture.Diagram.LabelsVisible);
            // CanExecute writes the diagram's label state back into the parameter, which is why
            // IsChecked is true again after being cleared.
            parameter.IsChecked = false;
            Assert.True(HierarchyDocumentCommands.ShowLabelCommand.CanExecute(parameter, null));
            Assert.True(parameter.IsChecked);

            // An empty diagram has nothing to expand, collapse or clean up.
            Transact(fixture, () => fixture.Diagram.ClearHierarchyDiagramAndSourceModelMapping());
            Assert.False(HierarchyDocumentCommands.CollapseAllCommand.CanExecute(parameter, null));
            Assert.False(HierarchyDocumentCommands.CleanupDiagram.CanExecute(parameter, null));
        }

        [Fact]
        public async Task CollapseAllWhileTheActiveHierarchyDocumentHasNoDefinitionDoesNothing()
        {
            var (fixture, _, parameter) = await OpenDiamondAsync();
            // The site's editor is replaced by a document that was never initialized to an envoy;
            // CanExecute still returns true, but Execute finds no definition and leaves all four
            // nodes in place.
            parameter.QueryService<SelectionCommandParameter>().First().Site.DocumentEditor = new DocumentEditor(new TestHierarchyDocument());

            Assert.True(HierarchyDocumentCommands.CollapseAllCommand.CanExecute(parameter, null));
            HierarchyDocumentCommands.CollapseAllCommand.Execute(parameter, null);

            Assert.Equal(4, fixture.Diagram.HierarchyNodes.Count());
        }

        [Fact]
        public async Task CleanUpLaysTheDiagramOutAgainCallersAbove()
        {
            var (fixture, _, parameter) = await OpenDiamondAsync();
            var main = fixture.Node("Main");
            // Moving Main below Leaf breaks the callers-above order that clean up must restore.
            Transact(fixture, () => main.Top = fixture.Node("Leaf").Bounds.Bottom + 100);
            Assert.True(main.Top > fixture.Node("Sub").Top);

            HierarchyDocumentCommands.CleanupDiagram.Execute(parameter, null);

            // Only vertical order is compared, so these checks hold for any layout that puts
            // callers above callees again.
            Assert.True(main.Bounds.Bottom < fixture.Node("Sub").Top);
            Assert.True(fixture.Node("Sub").Bounds.Bottom < fixture.Node("Leaf").Top);
        }

        [Fact]
        public async Task SelectingANodeScreensBackOtherWiresAndHighlightsOnlyThePathToItAndTheButtonHidesItsCallees()
        {
            var (fixture, _, _) = await OpenDiamondAsync();
            // Every wire and node is registered with a view model, so that selecting one element
            // can find and change the view models of the others.
            var designer = new DesignerEditControlViewModel(new DocumentEditControl()) { Definition = fixture.Definition };
            foreach (var element in fixture.Diagram.Wires.Cast<Element>().Concat(fixture.Diagram.HierarchyNodes))
            {
                // Wires get wire view models and every other element is cast to HierarchyNode, so
                // an element of any other kind would throw here.
                var viewModel = element is Wire wire ? (ElementViewModel)new HierarchyWireViewModel(wire) : new HierarchyNodeViewModel((HierarchyNode)element);
                viewModel.EditControl = designer;
                designer.RegisterDesignerItem(viewModel, element);
            }
            // Each node has one output terminal, so a caller's wire is the one connected to that
            // terminal.
            HierarchyWireViewModel WireOf(string caller) => (HierarchyWireViewModel)designer.TryGetViewModelForModel(fixture.Node(caller).OutputTerminal.ConnectedWire);
            var sub = (HierarchyNodeViewModel)designer.TryGetViewModelForModel(fixture.Node("Sub"));

            sub.Select(DesignerSelectionMode.HardSelect, default(PlatformVisual), new ElementSelection(), default(UIPosition));

            // Main's wire branches to Sub and Util: only the path from Main's end to Sub's is highlighted, in order.
            var mainWire = WireOf("Main");
            var path = mainWire.HighlightableSegments.ToList();
            Assert.NotEmpty(path);
            // Having fewer highlighted segments than the wire has shows that the branch to Util is
            // left out of the path.
            Assert.True(path.Count < mainWire.Wire.Segments.Count());
            var source = mainWire.Wire.SourceTerminal.Joint;
            var end = mainWire.Wire.Joints.Single(j => fixture.Node("Sub").InputTerminals.Contains(j.Terminal?.ConnectedTerminal));
            // The first segment touches Main's source joint and the last touches Sub's end joint,
            // so the path runs in order from caller to callee.
            Assert.Contains(source, new[] { path.First().FirstJoint, path.First().SecondJoint });
            Assert.Contains(end, new[] { path.Last().FirstJoint, path.Last().SecondJoint });
            // Sub's own wire (to Leaf) is selected whole; Util's is screened back.
            Assert.Equal(WireOf("Sub").Wire.Segments, WireOf("Sub").HighlightableSegments);
            Assert.Equal(HierarchyViewerWireState.ScreenedBack, WireOf("Util").WireState);

            // Deselecting puts Util's wire back to standard and empties Main's highlighted path.
            sub.Deselect(true, false);
            Assert.Equal(HierarchyViewerWireState.Standard, WireOf("Util").WireState);
            Assert.Empty(mainWire.HighlightableSegments);

            // The expand/collapse button hides Sub's callee (Leaf stays: Util calls it too) and shows it again.
            Assert.True(sub.IsExpandCollapseButtonVisible);
            sub.ToggleShowDependenciesCommand.Execute(null);
            Assert.False(fixture.Node("Sub").IsShowingDependencies);
            Assert.Empty(fixture.Callees("Sub"));
            // A second execution shows the dependencies again, so the toggle acts on the node's
            // state at the moment it runs.
            sub.ToggleShowDependenciesCommand.Execute(null);
            Assert.Equal(new[] { "Leaf" }, fixture.Callees("Sub"));
        }
    }
}
