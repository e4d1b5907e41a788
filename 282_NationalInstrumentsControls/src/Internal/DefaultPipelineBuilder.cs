// Written new: declared nowhere in the tree; the default data processor builds its DefaultPipeline through it, and a
// mixed plot asks it whether a plot's renderer can take some data (TestData). It joins the pipeline steps of this
// folder in the order their contracts and comments describe: each plot's value is decomposed into buffers, the buffers
// of the renderer's data dimensions are picked out, missing inputs are read back from the raw data cache and new ones
// cached, each buffer gets its processing context, then (in the background when the graph allows it) the data is
// converted to its scale's type, the scales are adjusted to it, it is optimized and mapped to relative values, the
// adjusted data mappers are reconciled with the scales', and each plot's buffers are published as its plot data.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Assembles the <see cref="DefaultPipeline"/> of a graph's plots.
    /// </summary>
    internal static class DefaultPipelineBuilder
    {
        /// <summary>
        /// Builds the pipeline for the descriptions given (each with its data source and renderer set), in order.
        /// </summary>
        public static BuildResult Build(DefaultPipelineDataProcessor dataProcessor, IRenderableGraph owner,
            IList<DefaultDataItemDescription> descriptions, Trait decomposeOption, LazyLocalMap<string, Stopwatch> stepTimerManager)
        {
            var result = new BuildResult();
            var decomposeSteps = new List<IPipelineStep>();
            var filterSteps = new List<IPipelineStep>();
            var dimensionInfo = new List<PipelineDataDimensionInfo>();
            var grouped = new Dictionary<DefaultDataItemDescription, IReadOnlyList<PipelineDataDimensionInfo>>();
            var mismatchedOutputTypes = new Dictionary<int, Type>();
            var preMapSteps = new List<IPipelineStep>();
            var mapSteps = new List<IPipelineStep>();
            var optimizationSteps = new List<IPipelineStep>();
            var publishSteps = new List<IPipelineStep>();
            int decomposedOffset = 0;

            foreach (var description in descriptions)
            {
                var decompose = new DecomposeStep(description.DataIndex, description.DataSource, decomposeOption, dataProcessor);
                var dimensions = MapDimensions(owner, description, decompose, dimensionInfo.Count);

                result.Plots.Add(new PlotEntry(description, decompose, decomposedOffset));
                decomposeSteps.Add(decompose);
                // The decompose outputs are counted after the mapping, which may add fallback outputs to the step.
                int decomposedCount = decompose.Contracts.Summary.OutputCount;
                decomposedOffset += decomposedCount;
                filterSteps.Add(new FilterStep(decomposedCount, dimensions.Select(d => d.SourceDimension).ToArray()));

                var horizontal = new List<int>();
                var vertical = new List<int>();
                for (int i = 0; i < dimensions.Count; i++)
                {
                    var info = dimensions[i];
                    var outputType = decompose.OutputDataTypes[info.SourceDimension];
                    if (info.DataMapper != null && outputType != info.DataMapper.DataType)
                    {
                        mismatchedOutputTypes[info.InputIndex] = outputType;
                    }
                    if (info.AxisOrientation == Orientation.Horizontal)
                    {
                        horizontal.Add(i);
                    }
                    else if (info.AxisOrientation == Orientation.Vertical)
                    {
                        vertical.Add(i);
                    }
                    mapSteps.Add(MapStep.CreateMapStep(info.Scale, info.DataMapper, info.SourceDimension));
                }

                var requirements = description.Requirements;
                preMapSteps.Add(new PreMapOptimizationStep(true, requirements, dimensions.Count, horizontal, vertical));
                optimizationSteps.Add(new OptimizationStep(requirements.Culling, requirements.Decimation, dimensions.Count, horizontal, vertical));
                publishSteps.Add(new PublisherStep(dimensions.Count));
                dimensionInfo.AddRange(dimensions);
                grouped[description] = dimensions;

                // The graph keeps the scales each plot's data is mapped with.
                dataProcessor.Target?.UpdatePlotScales(description.DataIndex, description.GetAllScales());
            }

            int inputCount = dimensionInfo.Count;
            var decomposeGroup = new PipelineStepGroup("Decompose", decomposeSteps);
            var filterGroup = new PipelineStepGroup("Dimensions", filterSteps);
            var readCache = new RetrieveCachedDataStep(owner, inputCount, grouped);
            var cacheData = new CacheDataStep(owner, inputCount, grouped);
            var collapsed = new FilterCollapsedDataStep(owner, inputCount, grouped);
            var context = new ProcessingContextStep(dataProcessor, owner, dimensionInfo);
            var adjusters = DefaultAdjusterStep.CreateAdjusters(owner, inputCount, grouped);

            var background = SequenceCoordinator.CreateWithoutNullSteps("Background",
                NormalizationStep.CreateSteps(dataProcessor.LogCategory, owner, dimensionInfo, mismatchedOutputTypes),
                adjusters.Item1,
                adjusters.Item2,
                new PipelineStepGroup("Pre-Map Optimization", preMapSteps),
                new PipelineStepGroup("Map", mapSteps),
                new PipelineStepGroup("Optimization", optimizationSteps));
            var worker = new AsynchronousSequenceCoordinator("Process", dataProcessor, ApplyTimer(background, stepTimerManager), new IPipelineStep[]
            {
                new ReconciliationStep(dataProcessor, owner, dimensionInfo),
                new PipelineStepGroup("Publish", publishSteps)
            });

            // Processing starts from the plots' values; observed changes start from their decomposed buffers, and
            // remapping from the raw data cache.
            var process = ApplyTimer(new SequenceCoordinator("Process", decomposeGroup, filterGroup, readCache, cacheData, collapsed, context, worker), stepTimerManager);
            var processObservedData = new SequenceCoordinator("Observed Data", filterGroup, readCache, cacheData, collapsed, context, worker);
            var remap = new SequenceCoordinator("Remap", collapsed, context, worker);
            var validate = new SequenceCoordinator("Validate", decomposeGroup, filterGroup);

            result.Pipeline = new DefaultPipeline(decomposeGroup, readCache, worker, validate, process, processObservedData, remap);
            result.DimensionInfo = dimensionInfo;
            return result;
        }

        /// <summary>
        /// Tells whether the renderer can draw the data as the given plot of the graph: the data decomposes, and each
        /// dimension the renderer needs is of its scale's type or converts to it.
        /// </summary>
        public static bool TestData(IGraph graph, int index, object data, DefaultPipelineDataProcessor dataProcessor, PlotRenderer renderer)
        {
            var owner = graph as IRenderableGraph;
            if (owner == null || data == null || renderer == null || index < 0 || index >= owner.AllPlots.Count)
            {
                return false;
            }

            using (var description = new DefaultDataItemDescription(owner, index))
            {
                description.UpdatePlotRenderer(owner.AllPlots[index], renderer);
                description.DataSource = data;
                if (!description.HasRenderableData)
                {
                    return false;
                }

                DecomposeStep decompose = null;
                try
                {
                    decompose = new DecomposeStep(index, data, dataProcessor.DecomposeOption, dataProcessor);
                    var dimensions = MapDimensions(owner, description, decompose, 0);
                    return dimensions.All(info =>
                    {
                        var outputType = decompose.OutputDataTypes[info.SourceDimension];
                        var scaleType = info.DataMapper?.DataType;
                        return scaleType != null && (outputType == scaleType || NormalizationStep.SupportsConversion(outputType, scaleType));
                    });
                }
                catch (Exception ex) when (ex is NotSupportedException || ex is ArgumentException || ex is InvalidOperationException)
                {
                    return false;
                }
                finally
                {
                    decompose?.Dispose();
                }
            }
        }

        /// <summary>
        /// Maps the renderer's data dimensions onto the decomposed outputs (adding fallback outputs for the ones the
        /// data lacks) and describes each as a pipeline input, numbered from the first input given.
        /// </summary>
        private static List<PipelineDataDimensionInfo> MapDimensions(IRenderableGraph owner, DefaultDataItemDescription description,
            DecomposeStep decompose, int firstInputIndex)
        {
            int decomposedCount = decompose.Contracts.Summary.OutputCount;
            description.CreateDimensionMapping(decomposedCount, Math.Min(decompose.IndexDataCount, decomposedCount),
                (dataType, source) => decompose.AddSource(dataType, source, description.Args));

            var dimensions = new List<PipelineDataDimensionInfo>();
            foreach (var dimension in description.Requirements.Dimensions)
            {
                int sourceDimension = description.GetSourceDimension(dimension);
                var scale = dimension.Scale.GetScale(description.Args);
                Orientation? orientation = owner.ContainsAxis(scale) ? owner.GetOrientation(scale) : (Orientation?)null;
                var traits = decompose.GetInitialTraits(decompose.GetBufferIndex(sourceDimension));
                dimensions.Add(new PipelineDataDimensionInfo(firstInputIndex + dimensions.Count, sourceDimension, description, traits,
                    scale, orientation, scale.GetDataMapper(owner)));
            }
            return dimensions;
        }

        private static IPipelineStep ApplyTimer(SequenceCoordinator sequence, LazyLocalMap<string, Stopwatch> stepTimerManager)
        {
            return stepTimerManager == null ? sequence : sequence.ApplyTimer(stepTimerManager);
        }

        /// <summary>
        /// A built pipeline with the plots it processes, in the order of its outputs.
        /// </summary>
        internal sealed class BuildResult
        {
            public DefaultPipeline Pipeline { get; set; }

            public List<PlotEntry> Plots { get; } = new List<PlotEntry>();

            public IReadOnlyList<PipelineDataDimensionInfo> DimensionInfo { get; set; }

            public int IndexOfPlot(int plotIndex) => Plots.FindIndex(p => p.Description.DataIndex == plotIndex);
        }

        /// <summary>
        /// A plot of a built pipeline: its description, its decompose step and where its decomposed outputs start.
        /// </summary>
        internal sealed class PlotEntry
        {
            public PlotEntry(DefaultDataItemDescription description, DecomposeStep decompose, int decomposedOffset)
            {
                Description = description;
                Decompose = decompose;
                DecomposedOffset = decomposedOffset;
            }

            public DefaultDataItemDescription Description { get; }

            public DecomposeStep Decompose { get; }

            public int DecomposedOffset { get; }
        }
    }
}
