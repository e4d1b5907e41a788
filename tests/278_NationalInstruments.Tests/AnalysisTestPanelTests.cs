using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using Xunit;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The FFT spectrum, signal correlation and pulse/transition test panels: the FFT panel's menus' view options go into
    /// the node's "view" terminal; a panel opened on a node of any channel form runs its single-channel function; a run
    /// reads the node's inputs and hands them to the analysis library (absent here: the run stops at that boundary with its
    /// own error).
    /// </summary>
    public class AnalysisTestPanelTests
    {
        private static DynamicCluster View(bool decibelOn, bool unwrapPhase, bool convertToDegree) =>
            new DynamicCluster(new[] { "dB on", "unwrap phase", "convert to degree" }, new object[] { decibelOn, unwrapPhase, convertToDegree });

        [Fact]
        public void AViewOptionChangesOnlyItsFieldOfANewViewValue()
        {
            var viewModel = new FFTSpectrumTestPanelViewModel(null, null);
            Assert.False(viewModel.IsViewOptionSet(0));
            var view = View(false, true, false);
            viewModel["view"] = view;

            viewModel.SetViewOption(0, true);

            Assert.True(viewModel.IsViewOptionSet(0));
            Assert.True(viewModel.IsViewOptionSet(1));
            Assert.False(viewModel.IsViewOptionSet(2));
            // The value set before is left as it was: the panel hands the terminal a new cluster.
            Assert.NotSame(view, viewModel["view"]);
            Assert.False((bool)view[0]);
        }

        [Fact]
        public void ARunHandsTheSignalToTheAnalysisLibrary()
        {
            var viewModel = new FFTSpectrumTestPanelViewModel(null, null);
            var inputs = new Dictionary<string, object> { { "signal", new double[] { 1, 0, -1, 0 } }, { "view", View(true, false, false) } };
            var outputs = new Dictionary<string, object>();
            // The inputs are read (no cast or missing-key error) and the call reaches the library, which is not loaded.
            var error = Assert.Throws<InvalidOperationException>(() => viewModel.Invoke("FFT", inputs, outputs));
            Assert.Contains("native runtime", error.Message);
            Assert.Empty(outputs);
        }

        private static string Identifier(string function) =>
            PaletteElement.CreateQualifiedNameIdentifier(new QualifiedName("NI", "Analysis", "Operations", function));

        private static IEnumerable<ICommandEx> Commands(CommandContent content) =>
            content is VisualLayoutCommandContent group ? group.Content.SelectMany(Commands) : new[] { content.Command };

        [Fact]
        public void ANodeOffersTheTestPanelOfItsFunctionWhichConfiguresACallOfTheSameFunction()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PulseTimeAndTransitionMeasurementsProviderFactory)));
            ((ICompositionHost)host).AddToComposition(typeof(TestPanelDocument).Assembly);
            var nodeCommands = (PushCommandContent)host.GetExports<IPushCommandContent>().Select(export => export.Value)
                .Single(content => content.GetType().Assembly == typeof(TestPanelDocument).Assembly);
            var node = TransitionMeasurementsMultipleChannelNode.Create(ElementCreateInfo.ForNew);
            var nodeViewModel = new NodeViewModel(node);

            // The node's commands find the factory that names the node's kind and offer its test panel.
            var pane = new CommandContentBuilder(new IViewModel[] { nodeViewModel }, null);
            nodeCommands.CreateCommandContentForElement(pane);
            Assert.Contains("NI.NodeCommands:OpenTestPanel", pane.CommandContents.SelectMany(Commands).Select(command => command.UniqueId));

            // The panel opened on the node selects its function (the single-channel form) and configures a call of it.
            var viewModel = new PulseTimeAndTransitionMeasurementsTestPanelViewModel(null, null);
            viewModel.InitializeFromTargetNode(nodeViewModel);
            Assert.Equal("NI:Analysis:Measurement:Transition Measurements 1 chan.gvi", viewModel.SelectedFunctionIdentifier);
            Assert.Equal(QualifiedName.Parse("NI::Analysis::Measurement::Transition Measurements 1 chan.gvi"), ((MethodCall)viewModel.CreateConfiguredNode(host)).Target);
        }

        [Fact]
        public void TheCorrelationPanelOfTheMultipleChannelNodeRunsTheCrossCorrelationOfItsTwoSignals()
        {
            var viewModel = new SignalCorrelationTestPanelViewModel(null, null);
            // The panel is opened on a node through its target's identifier.
            viewModel.SelectedFunctionIdentifier = Identifier("1D Cross Correlation (Wfms).gvi");
            Assert.Equal(Identifier("1D Cross Correlation (Wfm).gvi"), viewModel.SelectedFunctionIdentifier);

            var inputs = new Dictionary<string, object> { { "x", new double[] { 1, 2, 3 } }, { "y", new double[] { 1, 0 } } };
            var outputs = new Dictionary<string, object>();
            var error = Assert.Throws<InvalidOperationException>(() => viewModel.Invoke(viewModel.SelectedFunctionIdentifier, inputs, outputs));
            Assert.Contains("native runtime", error.Message);
            Assert.Empty(outputs);
        }

        [Fact]
        public void ThePulsePanelOfTheMultipleChannelTransitionNodeMeasuresTheEdgeWithItsLevelSettings()
        {
            var viewModel = new PulseTimeAndTransitionMeasurementsTestPanelViewModel(null, null);
            viewModel.SelectedFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(
                new QualifiedName("NI", "Analysis", "Measurement", "Transition Measurements N chan.gvi"));
            Assert.Equal(PaletteElement.CreateQualifiedNameIdentifier(
                new QualifiedName("NI", "Analysis", "Measurement", "Transition Measurements 1 chan.gvi")), viewModel.SelectedFunctionIdentifier);

            var inputs = new Dictionary<string, object>
            {
                { "signal", new double[] { 0, 0, 1, 1 } },
                { "edge number", 1 },
                { "reference levels settings", new DynamicCluster(new[] { "high ref level", "mid ref level", "low ref level", "ref units" }, new object[] { 90.0, 50.0, 10.0, (ushort)0 }) },
                { "state levels settings", new DynamicCluster(new[] { "method", "histogram size", "histogram method", "reserved" }, new object[] { 2u, 256, (ushort)0, 0.0 }) }
            };
            var outputs = new Dictionary<string, object>();
            var error = Assert.Throws<InvalidOperationException>(() => viewModel.Invoke(viewModel.SelectedFunctionIdentifier, inputs, outputs));
            Assert.Contains("native runtime", error.Message);
            Assert.Empty(outputs);
        }
    }
}
