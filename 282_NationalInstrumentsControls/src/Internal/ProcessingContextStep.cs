using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A pipeline step that provides processing context information.
    /// </summary>
    internal sealed class ProcessingContextStep : IPipelineStep
    {
        #region Fields

        /// <summary>
        /// A map of scales to their data mapper and potentially clone.
        /// </summary>
        private readonly LazyLocalMap<IScale, Pair<ICloneableDataMapper, IDataMapper>> _dataMappers;

        /// <summary>
        /// Internal structure containing data required to process a buffer.
        /// </summary>
        private readonly ContextInfo[] _contextInfo;

        /// <summary>
        /// The data processor that owns the <see cref="ProcessingContextStep"/>.
        /// </summary>
        private readonly IDataProcessor _dataProcessor;

        /// <summary>
        /// The owner of the <see cref="ProcessingContextStep"/>.
        /// </summary>
        private readonly IQueryableGraph _owner;

        /// <summary>
        /// The previous configuration.
        /// </summary>
        private AsynchronousConfiguration _previousConfiguration;

        /// <summary>
        /// The previously desired async mode.
        /// </summary>
        private bool? _previousDesiredAsync;

        /// <summary>
        /// The previously desired process all mode.
        /// </summary>
        private bool? _previousProcessAll;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessingContextStep"/> class.
        /// </summary>
        /// <param name="dataProcessor">The data processor that owns the <see cref="ProcessingContextStep"/>.</param>
        /// <param name="owner">The owner of the <see cref="ProcessingContextStep"/>.</param>
        /// <param name="dimensionInfo">Buffer metadata to attach as context.</param>
        public ProcessingContextStep(IDataProcessor dataProcessor, IQueryableGraph owner, IReadOnlyList<PipelineDataDimensionInfo> dimensionInfo)
        {
            _dataMappers = new LazyLocalMap<IScale, Pair<ICloneableDataMapper, IDataMapper>>(GetDataMappers);
            _dataProcessor = dataProcessor;
            _owner = owner;
            var dimensions = dimensionInfo.Count;
            Contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(dimensions, 1 + dimensions), false);
            _contextInfo = new ContextInfo[dimensions];

            for (var i = 0; i < dimensions; i++)
            {
                var info = dimensionInfo[i];
                _contextInfo[i] = new ContextInfo(info.Source, info.Scale, info.AxisOrientation);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the contracts that are handled by this step.
        /// </summary>
        public PipelineContractCollection Contracts { get; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Processes the raw data, attaching processing context traits.
        /// </summary>
        /// <param name="data">The raw data and processing context traits.</param>
        public void Invoke(PipelineDataSet data)
        {
            var configuration = GetDesiredAsyncConfiguration(data.Id);

            // The configuration may be modified during processing.
            ProcessDataCore(data, ref configuration);
            data.Publish(0, configuration);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets the scale refresh values for a given scale.
        /// </summary>
        /// <param name="scale">The scale for which to get the refresh values.</param>
        /// <returns>A pair of the refresh values and whether or not they are different from the zero values.</returns>
        private Pair<object, bool> GetScaleRefreshValues(IScale scale)
        {
            object refreshValue, zeroValue;
            var observer = _owner.GetScaleObserver(scale) as IScaleObserverInternal;
            if (observer == null)
            {
                refreshValue = null;
                zeroValue = null;
            }
            else
            {
                zeroValue = observer[BufferExtensions.ZeroValue];
                refreshValue = observer[BufferExtensions.ScaleRefreshValue] ?? zeroValue;
            }

            var hasDifferentZero = !Equals(zeroValue, refreshValue);
            return Create.Pair(refreshValue, hasDifferentZero);
        }

        /// <summary>
        /// Adds <see cref="ProcessingContextTrait"/> instances to all of
        /// the buffers.
        /// </summary>
        /// <param name="data">The raw data to clone.</param>
        /// <param name="configuration">The desired mapping and decimation configuration.</param>
        private void ProcessDataCore(PipelineDataSet data, ref AsynchronousConfiguration configuration)
        {
            _dataMappers.Clear();

            for (var i = 0; i < data.InputCount; i++)
            {
                var info = _contextInfo[i];
                var buffer = data.Extract(i).AssertTypeOrNull<IBuffer>();
                if (buffer != null && !MathUtility.HasBooleanTrait(buffer.Traits, BufferExtensions.InvalidData))
                {
#if DEBUG
                    info.DebugScaleOrientation(_owner);
#endif
                    var size = _owner.GetPlotAreaSize(false);
                    var mapper = _dataMappers[info.Scale];
                    var orientation = info.AxisOrientation;
                    var refreshValues = GetScaleRefreshValues(info.Scale);
                    var refreshValue = refreshValues.Item1;
                    var hasDifferentZero = refreshValues.Item2;
                    var renderAdjustMargin = GetRendererAdjustMargin(data.Tag, info, orientation);
                    var cloneable = mapper.Item1;
                    var applicator = mapper.Item2;
                    var localCloneable = cloneable;

                    if (localCloneable == null && configuration.IsAsynchronous)
                    {
                        Log.Info(_dataProcessor.LogCategory, "Cannot create background data mapper clone for scale: {0}", info.Scale);
                        configuration = AsynchronousConfiguration.Synchronous;
                    }

                    var processingContext = new ProcessingContextTrait(size, localCloneable, applicator, orientation, renderAdjustMargin, refreshValue, hasDifferentZero);
                    buffer.Traits.Add(processingContext);

                    if (info.Description.BypassMapping)
                    {
                        buffer.Traits.Add(BufferExtensions.BypassMappingTrait);
                    }
                }

                var outputIndex = 1 + i;
                data.Publish(outputIndex, buffer);
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Creates a <see cref="IDataMapper"/> instance to use for data mapping.
        /// If the data mapper can be cloned, it is.
        /// </summary>
        /// <param name="scale">The scale used to create the mapper.</param>
        /// <returns>A <see cref="Pair"/> instance containing the two <see cref="IDataMapper"/> instances.</returns>
        private Pair<ICloneableDataMapper, IDataMapper> GetDataMappers(IScale scale)
        {
            var dataMapper = scale.GetDataMapper(_owner);

            ICloneableDataMapper cloneable;
            if (dataMapper.TryUnwrapTo(out cloneable))
            {
                dataMapper = cloneable.CreateClone();
            }

            return Create.Pair(cloneable, dataMapper);
        }

        /// <summary>
        /// Gets the value indicating whether either the horizontal or vertical
        /// extents should be changed based on <see cref="IRenderablePlot.AdjustHorizontalScale"/>
        /// or <see cref="IRenderablePlot.AdjustVerticalScale"/> respectively.
        /// </summary>
        /// <param name="tag">The tag used for processing.</param>
        /// <param name="info">The context info to use to determine the competing plots.</param>
        /// <param name="orientation">The orientation of the axis containing the context info.</param>
        /// <returns>
        /// A <see cref="Pair"/> containing the vertical and horizontal renderer adjust margins
        /// or <c>null</c> if the scale should not be adjusted.
        /// </returns>
        private Pair<double, double>? GetRendererAdjustMargin(object tag, ContextInfo info, Orientation? orientation)
        {
            if (tag != DefaultPipeline.ProcessSentinel)
            {
                return null;
            }

            if (orientation == null)
            {
                return Create.Pair(0.0, 0.0);
            }

            var plot = _owner.AllPlots[info.DataIndex];
            var shouldAdjust = orientation.IsHorizontal() ? plot.AdjustHorizontalScale : plot.AdjustVerticalScale;
            if (!shouldAdjust)
            {
                return null;
            }

            IRenderablePlot renderablePlot;
            if (!plot.TryUnwrapTo(out renderablePlot))
            {
                return Create.Pair(0.0, 0.0);
            }

            return renderablePlot.ActualRenderer.GetRendererAdjustMargin(orientation.IsHorizontal());
        }

        /// <summary>
        /// Gets the next configuration generation, reusing the previous configuration
        /// if there is no change, logging if there is a change.
        /// </summary>
        /// <param name="id">The update ID.</param>
        /// <returns>The appropriate <see cref="AsynchronousConfiguration"/>.</returns>
        private AsynchronousConfiguration GetDesiredAsyncConfiguration(ulong id)
        {
            string message;
            TimeSpan minimumUpdateProcessingIntervalTimeSpan;
            bool desiredAsync, processAll;

            var dependencyPlot = _owner as DependencyObject;
            if (SynchronizationContext.Current == null || SynchronizationContext.Current.GetType().FullName == "Xunit.Sdk.AsyncTestSyncContext")
            {
                message = "[#{0}] Synchronization context unavailable for background processing.";
                minimumUpdateProcessingIntervalTimeSpan = default(TimeSpan);
                desiredAsync = false;
                processAll = true;
            }
            else if (dependencyPlot == null)
            {
                message = "[#{0}] Could not acquire background configuration from owner: {1}";
                minimumUpdateProcessingIntervalTimeSpan = default(TimeSpan);
                desiredAsync = false;
                processAll = true;
            }
            else if (!dependencyPlot.GetValue(GraphConfiguration.UseBackgroundProcessingProperty).AssertType<bool>())
            {
                message = "[#{0}] Background configuration disabled on owner: {1}";
                minimumUpdateProcessingIntervalTimeSpan = default(TimeSpan);
                desiredAsync = false;
                processAll = true;
            }
            else
            {
                message = "[#{0}] Background configuration enabled on owner, processing {2} updates: {1}";
                desiredAsync = true;
                processAll = dependencyPlot.GetValue(GraphConfiguration.ProcessAllAsynchronousUpdatesProperty).AssertType<bool>();
                minimumUpdateProcessingIntervalTimeSpan = dependencyPlot.GetValue(GraphConfiguration.MinimumAsynchronousUpdateProcessingIntervalProperty).AssertType<TimeSpan>();
            }

            if (_previousDesiredAsync != desiredAsync || _previousProcessAll != processAll)
            {
                _previousDesiredAsync = desiredAsync;
                _previousProcessAll = processAll;
                Log.Verbose(_dataProcessor.LogCategory, message, id, _owner, processAll ? "all" : "latest");
            }

            return AsynchronousConfiguration.Update(ref _previousConfiguration, desiredAsync, processAll, minimumUpdateProcessingIntervalTimeSpan);
        }

        #endregion

        #region Nested Classes/Structures

        /// <summary>
        /// Contains data to handle processing.
        /// </summary>
        private struct ContextInfo
        {
            /// <summary>
            /// Constructs a <see cref="ContextInfo"/>.
            /// </summary>
            /// <param name="description">The description to track.</param>
            /// <param name="scale">The scale.</param>
            /// <param name="axisOrientation">The axis orientation.</param>
            public ContextInfo(DefaultDataItemDescription description, IScale scale, Orientation? axisOrientation)
            {
                Description = description;
                Scale = scale;
                AxisOrientation = axisOrientation;
            }

            /// <summary>
            /// Gets the description.
            /// </summary>
            public DefaultDataItemDescription Description { get; }

            /// <summary>
            /// Gets the data index.
            /// </summary>
            public int DataIndex => Description.DataIndex;

            /// <summary>
            /// Gets the scale for extent information.
            /// </summary>
            public IScale Scale { get; }

            /// <summary>
            /// Gets the orientation of the axis containing the scale.
            /// </summary>
            public Orientation? AxisOrientation { get; }

            /// <summary>
            /// Gets the string representation of this instance.
            /// </summary>
            /// <returns>
            /// The <see cref="string"/> representation.
            /// </returns>
            public override string ToString()
            {
                string axisName = !AxisOrientation.HasValue ? "Scale" : AxisOrientation + "Axis";
                return "{0}: DataIndex={1}, {2}={3}".FormatWithCurrentCulture(GetType().GetDisplayName(), DataIndex, axisName, Scale);
            }

            /// <summary>
            /// Debugging check of the scale orientation in the owner.
            /// </summary>
            /// <param name="owner">The owner of the data.</param>
            [Conditional("DEBUG")]
            public void DebugScaleOrientation(IQueryableGraph owner)
            {
                if (owner.ContainsAxis(Scale))
                {
                    owner.GetOrientation(Scale);
                }
            }
        }

        #endregion
    }
}
