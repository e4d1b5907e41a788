/*
 * Places a merge script, as a palette drop does, on a test view root that accepts merges, and
 * checks that the new elements land in one transaction and that each placed view model is told of
 * the whole placement. MergeableViewDefinition, PlacedViewModel, PlacedViewModelProvider and
 * PlacedElementFactory are the test types the composition host is built from: the factory parses
 * TestViewElement entries from the script, and the provider gives those elements PlacedViewModel
 * so the placement arguments can be inspected. The selection clipboard tests reuse these types. A
 * second test checks that the navigate tool, when set to pan on a modifier, ignores presses
 * without the modifier.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>The root of a view that takes merges (a palette item dropped on it).</summary>
    public sealed class MergeableViewDefinition : MergeableDefinition, IViewElement
    {
        /// <summary>
        /// Owned by this root, so components added to it take the root as their Owner, as the
        /// placement test checks.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        public MergeableViewDefinition()
        {
            _components = new OwnerComponentCollection(this);
        }

        public override IEnumerable<Element> Components => _components;

        public override BindingKeyword ModelDefinitionType => (BindingKeyword)"MergeableViewDefinition";

        public override XName XmlElementName => XName.Get("MergeableViewDefinition", TestDefinition.Namespace);

        public Element LogicalModel => this;

        /// <summary>
        /// Bounds and the four edges are fixed at a 500 by 500 area starting at the origin, and the
        /// setters ignore their value.
        /// </summary>
        public SMRect Bounds { get => new SMRect(0, 0, 500, 500); set { } }

        public float Left { get => 0; set { } }

        public float Top { get => 0; set { } }

        public float Width { get => 500; set { } }

        public float Height { get => 500; set { } }

        public bool Visible => true;
    }

    /// <summary>A view model that records how it was placed.</summary>
    public sealed class PlacedViewModel : ViewElementViewModel
    {
        public PlacedViewModel(Element model)
            : base(model)
        {
        }

        public PlacementReleaseEventArgs PlacedWith { get; private set; }

        /// <summary>
        /// Keeps the arguments of the most recent placement for the tests to inspect.
        /// </summary>
        public override void Placed(PlacementReleaseEventArgs args) => PlacedWith = args;
    }

    /// <summary>
    /// Registers the provider for DocumentEditControl under this identifier so the designer gives
    /// TestViewElement a PlacedViewModel.
    /// </summary>
    [ExportProvideViewModels(typeof(DocumentEditControl), "NationalInstruments.Tests.Placement")]
    public sealed class PlacedViewModelProvider : ViewModelProvider
    {
        protected override void AddSupportedModels()
        {
            AddSupportedModel<TestViewElement>(e => new PlacedViewModel(e));
        }
    }

    /// <summary>The factory the host parses the dropped script's elements with.</summary>
    public static class PlacedElementFactory
    {
        /// <summary>
        /// Builds each TestViewElement the script names with fixed 10 by 10 bounds, ignoring what
        /// the script holds.
        /// </summary>
        [XmlParserFactoryMethod("TestViewElement", TestDefinition.Namespace)]
        public static Element Create(IElementCreateInfo info) => new TestViewElement(new SMRect(0, 0, 10, 10));
    }

    /// <summary>
    /// The designer's placement tool places a palette item's merge script dropped on the designer and tells the placed
    /// items' view models (and the designer's tools) of the placement; the navigate tool pans on a press only with its
    /// modifier when it is told to.
    /// </summary>
    public class PlacementToolTests
    {
        [Fact]
        public void ADroppedMergeScriptIsPlacedAndEachPlacedViewModelIsToldWithAllThePlacedItems()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PlacedElementFactory), typeof(PlacedViewModelProvider)));
            var root = new MergeableViewDefinition();
            var file = SourceFile.Create(host, root);
            var designer = new DesignerEditControlViewModel(null) { Definition = root };
            var builder = new MergeScriptBuilder(host);
            builder.AddElement(new MergeElementInfo(new TestViewElement(new SMRect(0, 0, 10, 10))));
            builder.AddElement(new MergeElementInfo(new TestViewElement(new SMRect(0, 0, 10, 10))));
            // Taken after SourceFile.Create so the count below measures only the placement.
            var undoCount = file.TransactionManager.UndoList.Count;

            // The drop point 30, 40 is given in designer coordinates.
            var placed = new PlacementViewModel().Place(designer, builder.ToString(), new SMPoint(30, 40));

            Assert.Equal(2, placed.Count);
            Assert.All(placed, element => Assert.Same(root, element.Owner));
            // Both elements are added in a single transaction, so one undo takes the whole drop
            // back.
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);
            // FindOrCreateViewModelForModel returns a PlacedViewModel because
            // PlacedViewModelProvider is in the host.
            var viewModels = placed.Select(element => Assert.IsType<PlacedViewModel>(designer.FindOrCreateViewModelForModel(null, element))).ToList();
            foreach (var viewModel in viewModels)
            {
                Assert.Same(DocumentEditControl.NewItemAddedEvent, viewModel.PlacedWith.RoutedEvent);
                Assert.Equal(PlacementStatus.Placed, viewModel.PlacedWith.Status);
                // Every view model gets the full list of new items, itself included, not just its
                // own.
                Assert.Equal(viewModels, viewModel.PlacedWith.NewItems);
                Assert.False(viewModel.PlacedWith.IsPaste);
            }
        }

        [Fact]
        public void TheNavigateToolThatPansOnAModifierTakesAPressOnlyWithTheModifierAndPansUntilTheRelease()
        {
            var designer = new DesignerEditControlViewModel(null) { Definition = new TestViewDefinition() };
            // PanOnModifier makes a press without the modifier fall through to other tools.
            var tool = new NavigateToolViewModel { PanOnModifier = true };
            tool.Activate(designer, true);
            var position = new UIPosition(default(PlatformVisual), new SMPoint(5, 5));

            // Without the modifier the press is not taken, so the following move is not taken
            // either.
            Assert.False(tool.ProcessMouseDown(new SMPoint(5, 5), false));
            Assert.False(tool.ProcessMouseMove(position));
            // With the modifier the press starts panning and later moves are handled.
            Assert.True(tool.ProcessMouseDown(new SMPoint(5, 5), true));
            Assert.True(tool.ProcessMouseMove(position));
            Assert.True(tool.ProcessMouseUp());
            // The release ends panning.
            Assert.False(tool.IsPanning);
        }
    }
}
