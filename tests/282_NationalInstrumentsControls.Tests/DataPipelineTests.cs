using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using Xunit;

namespace NationalInstruments.Controls.Graphs.Tests
{
    /// <summary>
    /// The front of the graphs' default pipeline with their default data processor: each plot's value is decomposed and
    /// the buffers of the renderer's dimensions are picked out in the renderer's order, and data that no longer has the
    /// decomposed shape is abandoned and the graph asked to process its plots again. (The renderers that say which
    /// dimensions a plot needs check a licence that is not granted, so the whole pipeline of a graph is not built here;
    /// the data collection and the plot data's shared empty values go through WPF helpers that Mono lacks.)
    /// </summary>
    public class DataPipelineTests
    {
        private sealed class Owner : IGraph, IDefaultDataProcessorTarget
        {
            public readonly List<IndexSet> Refreshed = new List<IndexSet>();

            public DataCollection Data { get; } = new DataCollection();
            public object DataSource { get; set; }
            public bool IsProcessingData => false;
            public event EventHandler<DataProcessedEventArgs> DataProcessed { add { } remove { } }
            public void Refresh() { }

            public Trait DecomposeOption => CoordinateSystemTrait.Cartesian.GetDecomposeOption(true);
            public void RefreshPlots(IndexSet plotIndices) => Refreshed.Add(plotIndices);
            public void UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata) { }
            public void UpdatePlotScales(int plotIndex, IList<IScale> scales) { }
        }

        private static AnalogWaveform<double> Waveform(params double[] samples)
        {
            var waveform = AnalogWaveform<double>.FromArray1D(samples);
            waveform.Timing = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromMilliseconds(2));
            return waveform;
        }

        [Fact]
        public void APlotsValueIsDecomposedAndItsDimensionsLeaveInTheRenderersOrderUntilItsShapeChanges()
        {
            var owner = new Owner();
            var processor = new DefaultPipelineDataProcessor("Test");
            processor.Initialize(owner, _ => { });
            var waveform = Waveform(5, 6, 7);
            var decompose = new DecomposeStep(0, waveform, owner.DecomposeOption, processor);
            // The waveform decomposes into its sample indices and its samples; the renderer asks for samples first.
            var pipeline = new SequenceCoordinator("Process",
                new PipelineStepGroup("Decompose", decompose),
                new PipelineStepGroup("Dimensions", new FilterStep(2, new[] { 1, 0 })));
            var outputs = new List<IDictionary<int, object>>();
            var executor = new PipelineExecutor((id, results) => outputs.Add(results));

            executor.Invoke(pipeline, new Dictionary<int, object> { [0] = Waveform(1, 2) }, DefaultPipeline.ProcessSentinel);

            var result = outputs.Single();
            Assert.Equal(new[] { 1.0, 2.0 }, ((Buffer<double>)result[0]).ToArray());
            Assert.Equal(new[] { 0, 1 }, ((Buffer<int>)result[1]).ToArray());
            Assert.Empty(owner.Refreshed);

            // An array is not a waveform: the run is abandoned and the graph asked to process every plot again.
            executor.Invoke(pipeline, new Dictionary<int, object> { [0] = new[] { 1.0, 2.0 } }, DefaultPipeline.ProcessSentinel);
            Assert.True(outputs.Last().ContainsKey(PipelineExecutor.AbandonedInvokeIndex));
            Assert.Equal(new[] { IndexSet.All }, owner.Refreshed);
        }
    }
}
