/*
 * The test edits a new graph in one transaction and writes the whole file to a memory stream with
 * UniversalGenerator. It parses that stream into a fresh SourceFile built on the same host, then
 * checks the graph it read. Each value is compared either with what was set or with the default it
 * started with. The checks cover the axes, the plot's scale references, and the renderers.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.RuntimeSerialization;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A new Cartesian graph's model (a plot on two axes, one renderer per default plot colour): its axes' ranges and
    // limit markers, its plot's scale references and its renderers saved and read back through the front panel schema.
    public sealed class GraphModelTests : System.IDisposable
    {
        /// <summary>
        /// Besides the graph's model types, the catalog lists the converter types, which stay
        /// available while the file is written and parsed.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(CartesianGraphModel), typeof(CartesianAxisModel),
            typeof(CartesianPlotModel), typeof(PlotRendererModel), typeof(RangeLimitModel), typeof(RangeLabeledDivisionsModel),
            typeof(TagValueConverterImports), typeof(SingleConverter), typeof(StringConverter),
            typeof(NationalInstruments.Controls.Runtime.LVRangeConverter)));

        public void Dispose()
        {
            _host.Dispose();
        }

        [Fact]
        public void AGraphsAxesPlotAndRenderersAreSavedAndReadBack()
        {
            var definition = new ControlsTestDefinition();
            var file = SourceFile.Create(_host, definition);
            var graph = CartesianGraphModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Graph", TransactionPurpose.User, () =>
            {
                definition.AddComponent(graph);
                // Single throws unless the new graph has exactly one vertical axis. The range of
                // -5 to 5 and the inversion are not defaults, so reading them back shows that they
                // were saved.
                var yAxis = graph.Axes.OfType<CartesianAxisModel>().Single(a => a.Orientation == SMOrientation.Vertical);
                yAxis.Range = new Range<double>(-5, 5);
                yAxis.IsInverted = true;
            });

            var stream = new MemoryStream();
            new UniversalGenerator().WriteSourceFile(file, stream);
            // The stream is rewound after writing; otherwise the parser would start at its end.
            stream.Position = 0;
            var loaded = new SourceFile(_host, null);
            // Recording is off while parsing, so the load adds no undoable transactions to the
            // loaded file.
            using (loaded.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                new SourceFileParser(_host, stream, "Panel.test", true).ParseSourceFile(loaded, out _);
            }

            var read = loaded.MainDefinition.Components.OfType<CartesianGraphModel>().Single();
            var axes = read.Axes.OfType<CartesianAxisModel>().ToList();
            Assert.Equal(2, axes.Count);
            var xRead = axes.Single(a => a.Orientation == SMOrientation.Horizontal);
            var yRead = axes.Single(a => a.Orientation == SMOrientation.Vertical);
            // The horizontal axis was not edited, so 0 to 100 and FitExactly are its defaults,
            // which are expected to survive the save and load.
            Assert.Equal(new Range<double>(0, 100), xRead.Range);
            Assert.Equal(RangeAdjuster.FitExactly, xRead.Adjuster);
            Assert.Equal(new Range<double>(-5, 5), yRead.Range);
            Assert.True(yRead.IsInverted);

            var plot = read.Plots.OfType<CartesianPlotModel>().Single();
            // Assert.Same expects the read plot's scales to be the read axis objects themselves.
            Assert.Same(xRead, plot.HorizontalScale);
            Assert.Same(yRead, plot.VerticalScale);
            // The renderer count and the first renderer's line stroke, compared with DeepEquals,
            // are expected to match the graph that was saved.
            Assert.Equal(graph.Renderers.Count, read.Renderers.Count);
            Assert.True(graph.Renderers[0].LineStroke.DeepEquals(read.Renderers[0].LineStroke));
        }
    }
}
