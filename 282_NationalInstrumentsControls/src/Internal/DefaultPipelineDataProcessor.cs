// Written new: declared nowhere in the tree; every graph (Graph, DigitalGraph, MixedGraph, IntensityGraph, PolarGraph,
// SmithChart, the writable graph's input) creates one as its data processor, and the pipeline steps reach it through
// IDataProcessor (DecomposeStep hands it observed data changes through ReceiveDecomposedObservedData). It keeps a data
// description per plot, builds the DefaultPipeline over them (DefaultPipelineBuilder), runs each data change through it
// with a PipelineExecutor and hands the plot data it yields to the graph.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The data processor of the graphs: processes each plot's data through the default pipeline.
    /// </summary>
    internal sealed class DefaultPipelineDataProcessor : DataProcessorBase, IDataProcessor
    {
        private readonly LazyLocalMap<string, Stopwatch> _stepTimerManager;
        private readonly Dispatcher _dispatcher;
        private readonly PipelineExecutor _executor;
        private readonly SortedDictionary<int, object> _dataSources = new SortedDictionary<int, object>();
        private readonly Dictionary<int, DefaultDataItemDescription> _descriptions = new Dictionary<int, DefaultDataItemDescription>();
        private readonly Dictionary<int, bool> _processingLevels = new Dictionary<int, bool>();
        private readonly Dictionary<DecomposeStep, IList<IBuffer>> _pendingObservedData = new Dictionary<DecomposeStep, IList<IBuffer>>();
        private DefaultPipelineBuilder.BuildResult _build;
        private object[] _buildSignature;
        private int _processingDepth;

        public DefaultPipelineDataProcessor(string logCategory, LazyLocalMap<string, Stopwatch> stepTimerManager = null, Dispatcher dispatcher = null)
        {
            LogCategory = logCategory;
            _stepTimerManager = stepTimerManager;
            _dispatcher = dispatcher;
            _executor = new PipelineExecutor(ReceiveOutput);
        }

        /// <summary>
        /// Gets or sets a filter of each data change: it may edit the change in place, and returning false drops it.
        /// </summary>
        public Func<IDictionary<int, object>, bool> FilterChangedData { get; set; }

        public string LogCategory { get; }

        public Dispatcher Dispatcher => _dispatcher ?? (Owner as DispatcherObject)?.Dispatcher ?? Dispatcher.CurrentDispatcher;

        public override bool IsProcessingDataOnAnyThread => IsProcessingDataOnUIThread;

        public override bool IsProcessingDataOnUIThread => _processingDepth > 0;

        internal IDefaultDataProcessorTarget Target => Owner as IDefaultDataProcessorTarget;

        internal Trait DecomposeOption => Target?.DecomposeOption ?? CoordinateSystemTrait.Cartesian.GetDecomposeOption(null);

        /// <summary>
        /// Gets the plot indices processed by the current pipeline, in the order of its outputs.
        /// </summary>
        internal IEnumerable<int> PipelinePlotIndices => _build?.Plots.Select(p => p.Description.DataIndex) ?? Enumerable.Empty<int>();

        private IRenderableGraph Graph => Owner as IRenderableGraph;

        public override BufferCollection GetRawData(int dataIndex)
        {
            DefaultDataItemDescription description;
            return _descriptions.TryGetValue(dataIndex, out description) ? description.GetRawData() : null;
        }

        public override void ClearDataSource()
        {
            // The processed data stays with the graph until new data arrives, so a chart does not flash empty.
            _build?.Pipeline.Disconnect();
        }

        public override void SetDataProcessingLevel(int dataIndex, bool fullyProcessData)
        {
            _processingLevels[dataIndex] = fullyProcessData;
        }

        /// <summary>
        /// Drops the pipeline so the next processing builds it anew; true when there was one.
        /// </summary>
        public override bool Invalidate()
        {
            bool hadPipeline = _build != null;
            DisposePipeline();
            return hadPipeline;
        }

        public override void OnOwnerUnloaded()
        {
            _build?.Pipeline.Disconnect();
        }

        public void OnProcessedDataTypeChange()
        {
            // The data no longer has the shape the pipeline was built for: build it again and reprocess every plot.
            Log.Info(LogCategory, "Processed data type changed; rebuilding the data pipeline.");
            DisposePipeline();
            Target?.RefreshPlots(IndexSet.All);
        }

        public void UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            Target?.UpdateMetadata(plotIndex, metadata);
        }

        /// <summary>
        /// Processes the buffers an observed data source published for a plot, from its decomposed outputs on.
        /// </summary>
        public void ReceiveDecomposedObservedData(DecomposeStep source, IList<IBuffer> buffers)
        {
            if (SuspendObservedDataProcessing)
            {
                IList<IBuffer> replaced;
                if (_pendingObservedData.TryGetValue(source, out replaced))
                {
                    replaced.DisposeAll();
                }
                _pendingObservedData[source] = buffers;
                return;
            }

            ProcessObservedBuffers(source, buffers);
        }

        internal override void ProcessObservedData()
        {
            var pending = _pendingObservedData.ToArray();
            _pendingObservedData.Clear();
            foreach (var kvp in pending)
            {
                ProcessObservedBuffers(kvp.Key, kvp.Value);
            }
        }

        protected override void ProcessDataCore(IDictionary<int, object> changedData)
        {
            var filter = FilterChangedData;
            if (filter != null && !filter(changedData))
            {
                return;
            }

            foreach (var kvp in changedData)
            {
                if (kvp.Value == null)
                {
                    _dataSources.Remove(kvp.Key);
                }
                else
                {
                    _dataSources[kvp.Key] = kvp.Value;
                }
            }

            var results = new Dictionary<int, PlotData>();
            var input = new Dictionary<int, object>();
            using (BeginProcessing())
            {
                EnsurePipeline();
                foreach (var plotIndex in changedData.Keys)
                {
                    int inputIndex = _build?.IndexOfPlot(plotIndex) ?? -1;
                    if (inputIndex < 0)
                    {
                        // Cleared data, or data no renderer can draw, leaves the plot empty.
                        results[plotIndex] = PlotData.Empty;
                    }
                    else
                    {
                        input[inputIndex] = _dataSources[plotIndex];
                        _build.Pipeline.Expect(_build.Plots[inputIndex].Description);
                    }
                }

                if (results.Count > 0)
                {
                    OnDataProcessed(results);
                }
                if (input.Count > 0)
                {
                    _executor.Invoke(_build.Pipeline.Process, input, DefaultPipeline.ProcessSentinel);
                }
            }
        }

        protected override IEnumerable<object> SplitDataSourceCore(object dataSource)
        {
            // A collection of plot data (arrays, waveforms, collections) gives one data source per item; anything else
            // is the data of a single plot.
            var items = dataSource as IEnumerable;
            if (items != null && !(dataSource is string) && !(dataSource is IBuffer))
            {
                var list = items.Cast<object>().ToList();
                if (list.Count > 0 && list.All(item => item is IEnumerable && !(item is string)))
                {
                    return list;
                }
            }
            return new[] { dataSource };
        }

        protected override bool RemapDataCore(ICollection<int> dataIndices)
        {
            if (_build == null)
            {
                return false;
            }

            // The cached raw data of the plots is mapped again with the scales' current ranges, without decomposing.
            var input = new Dictionary<int, object>();
            foreach (var group in _build.DimensionInfo.GroupBy(info => info.Source))
            {
                if (!dataIndices.Contains(group.Key.DataIndex))
                {
                    continue;
                }

                // The raw data is cached in the order of the plot's dimensions.
                var raw = group.Key.GetRawData();
                var dimensions = group.ToArray();
                if (raw == null || raw.Count != dimensions.Length)
                {
                    BufferLifetimeOperations.BuffersOnly.DisposeAllBuffers(raw);
                    return false;
                }

                for (int i = 0; i < dimensions.Length; i++)
                {
                    input[dimensions[i].InputIndex] = raw[i];
                }
            }

            if (input.Count == 0)
            {
                return false;
            }

            using (BeginProcessing())
            {
                _executor.Invoke(_build.Pipeline.Remap, input, DefaultPipeline.RemapSentinel);
            }
            return true;
        }

        private void ProcessObservedBuffers(DecomposeStep source, IList<IBuffer> buffers)
        {
            var entry = _build?.Plots.FirstOrDefault(p => ReferenceEquals(p.Decompose, source));
            if (entry == null)
            {
                buffers.DisposeAll();
                return;
            }

            var input = new Dictionary<int, object>();
            for (int i = 0; i < buffers.Count; i++)
            {
                input[entry.DecomposedOffset + i] = buffers[i];
            }

            using (BeginProcessing())
            {
                _build.Pipeline.Expect(entry.Description);
                _executor.Invoke(_build.Pipeline.ProcessObservedData, input, DefaultPipeline.ProcessSentinel);
            }
        }

        /// <summary>
        /// Builds the pipeline when there is none or when the plots, their data types, renderers or scales changed.
        /// </summary>
        private void EnsurePipeline()
        {
            var graph = Graph;
            if (graph == null)
            {
                return;
            }

            var descriptions = new List<DefaultDataItemDescription>();
            var signature = new List<object> { DecomposeOption };
            foreach (var kvp in _dataSources)
            {
                var description = GetDescription(graph, kvp.Key);
                description.DataSource = kvp.Value;
                description.UpdateDataType();
                if (!description.HasRenderableData)
                {
                    continue;
                }

                descriptions.Add(description);
                signature.Add(kvp.Key);
                signature.Add(description.DataType);
                signature.Add(description.Plot);
                signature.Add(description.Renderer);
                signature.AddRange(description.Requirements.Dimensions.Select(d => (object)d.Scale.GetScale(description.Args)));
            }

            foreach (var removed in _descriptions.Keys.Where(k => !_dataSources.ContainsKey(k)).ToArray())
            {
                _descriptions[removed].Dispose();
                _descriptions.Remove(removed);
            }

            if (_build != null && _buildSignature != null && _buildSignature.SequenceEqual(signature))
            {
                return;
            }

            DisposePipeline();
            if (descriptions.Count > 0)
            {
                Log.Verbose(LogCategory, "Building the data pipeline for {0} plots.", descriptions.Count);
                _build = DefaultPipelineBuilder.Build(this, graph, descriptions, DecomposeOption, _stepTimerManager);
                _buildSignature = signature.ToArray();
            }
        }

        private DefaultDataItemDescription GetDescription(IRenderableGraph graph, int plotIndex)
        {
            DefaultDataItemDescription description;
            if (!_descriptions.TryGetValue(plotIndex, out description))
            {
                description = new DefaultDataItemDescription(graph, plotIndex);
                _descriptions[plotIndex] = description;
            }

            IPlotObserver plot = plotIndex < graph.AllPlots.Count ? graph.AllPlots[plotIndex] : null;
            IRenderablePlot renderablePlot = null;
            plot?.TryUnwrapTo(out renderablePlot);
            description.UpdatePlotRenderer(plot, renderablePlot?.ActualRenderer);
            return description;
        }

        private void DisposePipeline()
        {
            var build = _build;
            _build = null;
            _buildSignature = null;
            if (build != null)
            {
                build.Pipeline.Disconnect();
                foreach (var plot in build.Plots)
                {
                    plot.Decompose.Dispose();
                }
                build.Pipeline.Dispose();
            }
        }

        /// <summary>
        /// Hands the plot data of a pipeline run to the graph, by plot index.
        /// </summary>
        private void ReceiveOutput(ulong id, IDictionary<int, object> results)
        {
            var build = _build;
            if (build == null || results.ContainsKey(PipelineExecutor.AbandonedInvokeIndex))
            {
                Log.Verbose(LogCategory, "[#{0}] Pipeline run abandoned.", id);
                return;
            }

            var processed = new Dictionary<int, PlotData>();
            foreach (var kvp in results)
            {
                if (kvp.Key >= 0 && kvp.Key < build.Plots.Count && kvp.Value is PlotData)
                {
                    processed[build.Plots[kvp.Key].Description.DataIndex] = (PlotData)kvp.Value;
                }
            }

            if (processed.Count > 0)
            {
                OnDataProcessed(processed);
            }
        }

        private IDisposable BeginProcessing()
        {
            _processingDepth++;
            return new Disposer(() => _processingDepth--);
        }

        private sealed class Disposer : IDisposable
        {
            private Action _dispose;

            public Disposer(Action dispose)
            {
                _dispose = dispose;
            }

            public void Dispose()
            {
                _dispose?.Invoke();
                _dispose = null;
            }
        }
    }
}
