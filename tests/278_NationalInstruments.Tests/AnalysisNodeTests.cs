/*
 * Places analysis nodes (curve fitting and several filter nodes) and checks their terminals, the
 * DFIR nodes they build to, and the editors the analysis view-model provider gives them. The build
 * tests each make a composition host over a type catalog that includes the node's type. They then
 * create a VI in a source file and add the node inside a top-level transaction of that file. Next
 * they run VIDfirBuilder and inspect the single PluginNode it produces. The hotspot and provider
 * tests work on nodes created without a diagram.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Design;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The curve-fitting, elliptic bandpass and Chebyshev highpass/bandpass nodes placed on a diagram: their terminals, their compilation nodes and
    /// the diagram editors the analysis view-model provider makes for them.
    /// </summary>
    public class AnalysisNodeTests
    {
        /// <summary>
        /// Single throws unless exactly one terminal carries the identifier.
        /// </summary>
        private static NodeTerminal Terminal(Node node, string id) => node.Terminals.OfType<NodeTerminal>().Single(t => t.TerminalIdentifier == id);

        [Fact]
        public void TheNodesPlacedAsFractionsOfTheIconPutTheirTerminalsOnTheEdgesOfTheirFixedPlacedSiblings()
        {
            var fixedPlaced = CurveFittingLinearDBLArrayNode.Create(ElementCreateInfo.ForNew);
            var scaled = CurveFittingLinearWaveformSingleChannelNode.Create(ElementCreateInfo.ForNew);
            foreach (var id in new[] { "L0", "L4", "R0", "R4" })
            {
                // The side terminals L0, L4, R0 and R4 of both nodes share the same hotspot.
                Assert.Equal(Terminal(fixedPlaced, id).Hotspot, Terminal(scaled, id).Hotspot);
            }
            // The bottom terminals stay on the bottom edge, left to right in their order.
            var bottom = new[] { "B0", "B1", "B2" }.Select(id => Terminal(scaled, id).Hotspot).ToList();
            // Every bottom terminal of the scaled node lies at the Y of the fixed node's B0.
            Assert.All(bottom, p => Assert.Equal(Terminal(fixedPlaced, "B0").Hotspot.Y, p.Y));
            // Strictly increasing X keeps B0, B1 and B2 in that order along the edge.
            Assert.True(bottom[0].X < bottom[1].X && bottom[1].X < bottom[2].X);
        }

        /// <summary>
        /// Each row pairs a node type with the overload group its compilation node must report; one
        /// group can serve several node forms, such as the three elliptic bandpass nodes.
        /// </summary>
        [Theory]
        [InlineData(typeof(CurveFittingLinearWaveformSingleChannelNode), "NI:Analysis:Math:Linear Fit")]
        [InlineData(typeof(CurveFittingLinearWaveformMultipleChannelNode), "NI:Analysis:Math:Linear Fit")]
        [InlineData(typeof(CurveFittingGeneralPolynomialDBLArrayNode), "NI:Analysis:Math:General Polynomial Fit")]
        [InlineData(typeof(EllipticBandpassFilterCDBNode), "NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
        [InlineData(typeof(EllipticBandpassFilter2DDBLArrayNode), "NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
        [InlineData(typeof(EllipticBandpassFilterSingleChannelNode), "NI:Analysis:Signal Processing:Elliptic Bandpass Filter")]
        [InlineData(typeof(ChebyshevHighpassFilterSingleChannelNode), "NI:Analysis:Signal Processing:Chebyshev Highpass Filter")]
        [InlineData(typeof(ChebyshevBandpassFilterCDBNode), "NI:Analysis:Signal Processing:Chebyshev Bandpass Filter")]
        public void ANodeBuildsToTheCompilationNodeOfItsOverloadGroupWithItsTerminals(Type nodeType, string overloadGroup)
        {
            // The node's own type is added to the catalog alongside the VI and diagram types.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(AnalysisCompilationTests.TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram), nodeType));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            // Create is found by reflection and invoked as a static method; if the result is not a
            // BaseAnalysisNode, the cast throws.
            var model = (BaseAnalysisNode)nodeType.GetMethod("Create").Invoke(null, new object[] { ElementCreateInfo.ForNew });
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(model));
            var token = CompileCancellationToken.NonCancellableToken;

            // The callback gives the root a fixed name with no component; no assertion depends on
            // that name.
            var builder = new VIDfirBuilder(token,
                (_, dfirRoot) => dfirRoot.Name = new CompilableDefinitionName(new QualifiedName("Fit.gvi"), CompilableDefinitionName.NoComponent), null);
            builder.VisitVirtualInstrument(vi);
            // Single also checks that the diagram built to exactly one plugin node.
            var node = builder.GraphRoot.BlockDiagram.Nodes.OfType<PluginNode>().Single();
            Assert.Equal(overloadGroup, ((IOverloadGroup)node).OverloadGroup);
            // Both sides are sorted, so only the set of names counts, and their order does not;
            // each placed terminal must match one compilation terminal by name.
            Assert.Equal(model.Terminals.OfType<NodeTerminal>().Select(t => t.TerminalIdentifier).OrderBy(n => n),
                node.Terminals.Select(t => t.Name).OrderBy(n => n));

        }

        [Fact]
        public void AFilterNodeBuildsToACompilationNodeThatTakesItsParametersInAndGivesItsFilteredSignalOut()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(AnalysisCompilationTests.TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram),
                typeof(FIRWindowedBandstopFilterDBLArrayNode)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var model = FIRWindowedBandstopFilterDBLArrayNode.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(model));

            var builder = new VIDfirBuilder(CompileCancellationToken.NonCancellableToken,
                (_, dfirRoot) => dfirRoot.Name = new CompilableDefinitionName(new QualifiedName("Filter.gvi"), CompilableDefinitionName.NoComponent), null);
            builder.VisitVirtualInstrument(vi);
            var node = builder.GraphRoot.BlockDiagram.Nodes.OfType<PluginNode>().Single();
            // The sorted names show nine inputs: the bottom terminal, five left terminals and
            // three top terminals.
            Assert.Equal(new[] { "B0", "L0", "L1", "L2", "L3", "L4", "T0", "T1", "T2" }, node.InputTerminals.Select(t => t.Name).OrderBy(n => n));
            // Only R0 and R4 are outputs, the filtered signal side.
            Assert.Equal(new[] { "R0", "R4" }, node.OutputTerminals.Select(t => t.Name).OrderBy(n => n));
        }

        [Fact]
        public void TheProviderGivesEachChannelFormOfTheLinearFitItsEditor()
        {
            var provider = new AnalysisViewModelProvider();
            var single = CurveFittingLinearWaveformSingleChannelNode.Create(ElementCreateInfo.ForNew);
            var multiple = CurveFittingLinearWaveformMultipleChannelNode.Create(ElementCreateInfo.ForNew);
            // Each channel form gets its own editor type from the same provider.
            Assert.IsType<CurveFittingSingleChannelEditor>(provider.CreateViewModel(single));
            Assert.IsType<CurveFittingMultipleChannelEditor>(provider.CreateViewModel(multiple));
            // A node the analysis library does not hold gets no editor from it.
            Assert.False(provider.SupportsModel(CurveFittingGeneralPolynomialDBLArrayNode.Create(ElementCreateInfo.ForNew)));
        }
    }
}
