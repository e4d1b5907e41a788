/*
 * Covers three VI design pieces: the plug-in view model provider's mapping from node types to view
 * models, the bundle node's terminals and visitor dispatch, and the context palette service for
 * data types. The node tests add their nodes to a VI's block diagram inside a transaction before
 * using them. The palette test builds a two-category palette in memory and asks the service
 * provider for items by data type, and BundleRecorder records which bundle a visit reached.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The plug-in nodes' view models, the bundle node and the VI's context palette items, through 351's own code.
    /// </summary>
    public class PluginNodesTests
    {
        [Fact]
        public void ThePluginProviderMapsFileAndReferenceNodesToTheirViewModels()
        {
            // The host is created with the three node types so they can be added to the VI.
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(CloseFile), typeof(CloseReference), typeof(FileDialog));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var closeFile = CloseFile.Create(ElementCreateInfo.ForNew);
            var closeReference = CloseReference.Create(ElementCreateInfo.ForNew);
            var fileDialog = FileDialog.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(closeFile);
                vi.BlockDiagram.AddNode(closeReference);
                vi.BlockDiagram.AddNode(fileDialog);
            });
            // The provider is used directly, without a host.
            var provider = new PluginViewModelProvider();

            // Each of the three node types gets its own view model class.
            Assert.IsType<CloseFileViewModel>(provider.CreateViewModel(closeFile));
            Assert.IsType<CloseReferenceViewModel>(provider.CreateViewModel(closeReference));
            Assert.IsType<FileDialogViewModel>(provider.CreateViewModel(fileDialog));
        }

        [Fact]
        public void ABundleGrowsOneElementTerminalPerChunkAndIsVisitedAsABundle()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(Bundle));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var bundle = Bundle.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(bundle);
                // The chunk count is set in the same transaction that adds the bundle.
                bundle.SetVerticalChunkCount(3);
            });

            // The two cluster terminals come first, then one element terminal per chunk.
            Assert.Equal(5, bundle.Terminals.Count());
            // Element terminal indexes count from zero after the two cluster terminals, so element
            // 2 is terminal 2 + 2 = 4.
            Assert.Same(bundle.Terminals.ElementAt(4), bundle.GetElementTerminal(2));
            Assert.Equal(Direction.Output, bundle.GetOutputClusterTerminal().Direction);
            var visitor = new BundleRecorder();
            // AcceptVisitor dispatches to VisitBundle, which records the bundle.
            bundle.AcceptVisitor(visitor);
            Assert.Same(bundle, visitor.Visited);
        }

        [Fact]
        public void TheContextPaletteOfAStringOffersTheStringCategoryOfThePalette()
        {
            var palette = new Palette("Diagram");
            // Of the two categories, only this one is expected for the String type; the Numeric
            // category is there so that a match on the wrong category would show.
            var stringCategory = new PaletteElementCategory("String", null, "NI.LabVIEW.VI:PaletteCategory.String", 1);
            palette.TopElement.AddElement(stringCategory);
            palette.TopElement.AddElement(new PaletteElementCategory("Numeric", null, "NI.LabVIEW.VI:PaletteCategory.Numeric", 2));
            var serviceProvider = new VIContextPaletteServiceProvider();

            // Single requires exactly one items provider for String.
            var itemsProvider = serviceProvider.QueryService<IContextPaletteItemsProvider>(SolvaNia.String).Single();
            // The async result is waited on through Result.
            Assert.Equal(new PaletteElement[] { stringCategory }, itemsProvider.GetPaletteElementsAsync(palette).Result);
            // A type with no category gets no provider.
            Assert.Empty(serviceProvider.QueryService<IContextPaletteItemsProvider>(SolvaNia.Void));
        }

        /// <summary>
        /// Overrides only VisitBundle, so any other visit keeps the base behavior.
        /// </summary>
        private sealed class BundleRecorder : VirtualInstrumentVisitor
        {
            public Bundle Visited { get; private set; }

            /// <summary>
            /// Stores the visited bundle so the test can check that the dispatch reached it.
            /// </summary>
            public override void VisitBundle(Bundle bundle) => Visited = bundle;
        }
    }
}
