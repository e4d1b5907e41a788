using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;
#pragma warning disable 1591

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a graph that an application can read and write graphical objects on the graph.
	/// </summary>
	[TemplatePart(Name = "PART_InputPlotArea", Type = typeof(PlotArea))]
	public class WritableGraph : Graph, IWritableGraph
	{
		private const string LogCategory = "Writable Graph";
		
		private static readonly PlotRendererCollection _defaultPlotRenderers;

#pragma warning disable SA1202
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static WritableGraph()
		{
			_defaultPlotRenderers = new PlotRendererCollection
			{
				new LinePlotRenderer()
				{
					Stroke = new SolidColorBrush(Colors.Red)
				}
			}.SafeFreeze();

			DefaultStyleKeyProperty.OverrideMetadata(typeof(WritableGraph), new FrameworkPropertyMetadata(typeof(WritableGraph)));
		}
#pragma warning restore SA1202

		private readonly PlotDataCache _inputDataCache = PlotDataCache.Default();
		private Dispatchable.Action _refreshInputData;
		private Plot _selectedPlot;
		private WritableGraphProxy _target;
		private DataProcessorBase _inputDataProcessor;
		private WritableGraphComponentManager _writableGraphComponentManager;

		/// <summary>
		/// Initializes a new instance of the <see cref="WritableGraph"/> class.
		/// </summary>
		public WritableGraph()
			: this(CreateGraphDataProcessor())
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WritableGraph"/> class.
		/// </summary>
		/// <param name="dataProcessor">The data processor.</param>
		protected WritableGraph(DataProcessorBase dataProcessor)
			: base(dataProcessor)
		{
			InputData = new InputDataCollection();
			InitializeInstance();
		}

		/// <summary>
		/// Occurs when the input data of this graph has been refreshed.
		/// </summary>
		public event EventHandler InputDataChanged;

		/// <summary>
		/// Gets the list of <see cref="InputData"/> objects contained in this graph.
		/// </summary>
		public InputDataCollection InputData { get; }

		/// <summary>
		/// Gets the collection of plots used to display the input data of this graph.
		/// </summary>
		public PlotCollection InputPlots
		{
			get
			{
				return WritableGraphComponentManager.CartesianPlots;
			}
		}

		/// <summary>
		/// Gets all plot observers used to display the input data of this graph.
		/// </summary>
		public PlotObserverCollection AllInputPlots
		{
			get
			{
				return WritableGraphComponentManager.AllPlots;
			}
		}

		/// <inheritdoc/>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Reads the current plot area before it is replaced with the template part.
			_ = InputPlotArea;

			InputPlotArea = GetTemplateChild("PART_InputPlotArea") as PlotArea;
		}

		/// <inheritdoc/>
		public override bool IsUnsupportedInteraction(GraphInteraction interaction)
		{
			return false;
		}

		/// <summary>
		/// Gets or sets the plot used for display information about mouse coordinate.
		/// </summary>
		/// <value>
		/// The selected plot.
		/// </value>
		/// <exception cref="InvalidPropertyValueException{T}">Parameter must not be invalid.</exception>
		public Plot SelectedPlot
		{
			get
			{
				return _selectedPlot;
			}

			set
			{
				DalneLix.GuardParam(value, "value")
					.Satisfies(value == null || WritableGraphComponentManager.AllPlots.Contains(value), "Value must be from InputPlots collection.");
				_selectedPlot = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="PlotObserver.HorizontalScale"/> or <see cref="PlotObserver.VerticalScale"/>
		/// from the <see cref="IWritableGraph.InputPlots"/> of this graph.
		/// </summary>
		/// <param name="plotIndex">
		/// Zero-based index of the <see cref="IWritableGraph.InputPlots"/> from which to retrieve the axis.
		/// </param>
		/// <param name="orientation">Determines if the axis is the <see cref="Plot.HorizontalScale"/>
		/// or the <see cref="Plot.VerticalScale"/>.</param>
		/// <returns>
		/// Returns the <see cref="PlotObserver.HorizontalScale"/> or <see cref="PlotObserver.VerticalScale"/>
		/// from the <see cref="IWritableGraph.InputPlots"/> of this
		/// graph, or <see langword="null"/> if the axis does not exist.
		/// </returns>
		public IScaleObserver GetWritableAxis(int plotIndex, Orientation orientation)
		{
			var plot = GetInputPlot(plotIndex);
			// Falls back to the graph's default axis when the plot has no scale for this
			// orientation.
			return (orientation == Orientation.Horizontal ? plot.HorizontalScale : plot.VerticalScale)
				.GetValueOrDefault(WritableGraphComponentManager.GetOrCreateScaleObserver)
				?? GetDefaultAxisCore(orientation);
		}

		/// <param name="plotIndex">
		/// Zero-based index of the <see cref="IWritableGraph.InputPlots"/> from which to retrieve the axis.
		/// </param>
		/// <summary>
		/// Gets a plot in the <see cref="IWritableGraph.InputPlots"/> that is associated with the
		/// specified index.
		/// </summary>
		/// <returns>
		/// Returns a plot that is associated with the specified index.
		/// </returns>
		public Plot GetInputPlot(int plotIndex)
		{
			// Ensures the plot at this index exists, creating it if needed, so the lookup below
			// has a plot to return.
			WritableGraphComponentManager.VerifyOrCreatePlots(new int[] { plotIndex });

			return WritableGraphComponentManager.GetPlot(plotIndex);
		}

		/// <param name="screenPosition">
		/// The non-relative screen coordinates that represent a point within this graph.
		/// </param>
		/// <summary>
		/// Gets the <see cref="IWritableGraph.InputData"/> closest to the specified point.
		/// </summary>
		/// <returns>Returns the <see cref="IWritableGraph.InputData"/> that is closest to the specified point.</returns>
		public virtual InputData GetInputDataAt(Point screenPosition)
		{
			if (InputData.IsEmpty())
			{
				return null;
			}

			var actualSize = GetPlotAreaSize();
			// Converts to the 0..1 relative space the data mappers produce. Y is flipped because
			// screen Y grows downward while relative Y grows upward. For a 400x200 plot area,
			// screen (100, 50) becomes (0.25, 0.75).
			double relativeX = screenPosition.X / actualSize.Width;
			double relativeY = 1 - (screenPosition.Y / actualSize.Height);

			double minDistance = double.PositiveInfinity;
			// Seeded with the first entry so a non-empty collection always yields a result, even
			// when no point maps to a finite distance or every series is empty.
			InputData closestInputData = InputData[0];
			for (int i = 0; i < InputData.Count; i++)
			{
				var d = InputData[i].GetData();
				var horizontalScale = GetWritableAxis(i, Orientation.Horizontal);
				var verticalScale = GetWritableAxis(i, Orientation.Vertical);
				var xmapper = horizontalScale.GetDataMapper(this).AssertType<IDataMapper<double>>();
				var ymapper = verticalScale.GetDataMapper(this).AssertType<IDataMapper<double>>();

				// Only indices present in both the X and Y buffers are compared, so a series with
				// 10 X values and 8 Y values contributes 8 points.
				var dataLength = Math.Min(d[0].Size, d[1].Size);
				for (int j = 0; j < dataLength; j++)
				{
					double xValue = ((Buffer<double>)d[0])[j];
					double yValue = ((Buffer<double>)d[1])[j];
					double relativeXData = xmapper.Map(xValue);
					double relativeYData = ymapper.Map(yValue);

					// Distance is measured in relative units, so a point at the same pixel
					// distance counts farther along the shorter axis of a non-square plot area.
					double distance = Math.Sqrt(Math.Pow(relativeXData - relativeX, 2) + Math.Pow(relativeYData - relativeY, 2));
					// Strict comparison keeps the earliest series on ties.
					if (distance < minDistance)
					{
						minDistance = distance;
						closestInputData = InputData[i];
					}
				}
			}

			return closestInputData;
		}

		/// <param name="data">
		/// The <see cref="IWritableGraph.InputData"/> object containing the data points to refresh. Pass in <see langword="null"/>
		/// to refresh all plots associated with the graph.
		/// </param>
		/// <summary>
		/// Schedules a refresh to the graph's data processing pipeline.
		/// </summary>
		public void RefreshData(InputData data)
		{
			if (data != null)
			{
				// IndexOf yields -1 for data not in this graph's collection, and that index is
				// passed to the pipeline unchanged.
				int index = InputData.IndexOf(data);
				ProcessInputData(IndexSet.Create(new TraitScope(index)));
			}

			// The event is raised even when data is null and nothing is processed.
			OnInputDataChanged(EventArgs.Empty);
		}

		/// <inheritdoc/>
		public override void BeginInit()
		{
			base.BeginInit();
			((ISupportInitialize)InputData).BeginInit();
			((ISupportInitialize)InputPlots).BeginInit();
		}

		/// <inheritdoc/>
		public override void EndInit()
		{
			((ISupportInitialize)InputPlots).EndInit();
			((ISupportInitialize)InputData).EndInit();
			base.EndInit();
		}

		/// <summary>
		/// Raises the <see cref="InputDataChanged"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnInputDataChanged(EventArgs e)
		{
			DalneLix.GuardParam(e, "e").NotNull();
			InputDataChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Gets the <see cref="PlotArea"/> responsible for rendering plot data provided by the application.
		/// </summary>
		protected PlotArea InputPlotArea { get; private set; }

		/// <inheritdoc/>
		protected override void OnGraphLoaded()
		{
			base.OnGraphLoaded();

			// Data added before the graph loaded is processed now, because the proxy rejects
			// dispatched messages until the graph is loaded.
			if (InputData.Count > 0)
			{
				ScheduleRefreshInputData();
			}
		}

		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfProfessionalLicenser(typeof(WritableGraph));
		}

		/// <summary>
		/// Gets or sets the <see cref="NationalInstruments.Controls.Primitives.PlotArea">PlotArea</see>
		/// responsible for rendering plot data provided by the application.
		/// </summary>
		internal PlotArea InputPlotAreaInternal
		{
			get
			{
				return InputPlotArea;
			}
		}

		internal DataProcessorBase CreateInputDataProcessor()
		{
			var processor = new DefaultPipelineDataProcessor(LogCategory, null, null);
			processor.Initialize(Target, Target.ReceiveData);
			return processor;
		}

		internal bool TryGetInputPlotData(int plotIndex, out PlotData plotData)
		{
			return _inputDataCache.TryGetPlotData(plotIndex, out plotData);
		}

		internal override IEnumerable<IPlot> GetPlotsAtCore(IEnumerable<UIElement> hitTestResults, Point relativePoint, Point plotPoint)
		{
			// Overlay hit-testing runs only in accurate mode and for a visible point. Otherwise
			// only the base graph's plots are considered.
			if (relativePoint.IsVisible() && HitTestMode == PlotHitTestMode.Accurate)
			{
				var size = GetPlotAreaSize();
				// Overlay plots are reversed so later input plots, drawn on top, are reported
				// first, and all of them come ahead of the regular graph plots.
				var overlayPlots = GetInputPlotsAt(relativePoint, size).Reverse();
				var graphPlots = base.GetPlotsAtCore(hitTestResults, relativePoint, plotPoint);
				return overlayPlots.Concat(graphPlots);
			}
			else
			{
				return base.GetPlotsAtCore(hitTestResults, relativePoint, plotPoint);
			}
		}

		private WritableGraphProxy Target
		{
			get
			{
				if (_target == null)
				{
					_target = new WritableGraphProxy(this);
				}

				return _target;
			}
		}

		private DataProcessorBase InputDataProcessor
		{
			get
			{
				if (_inputDataProcessor == null)
				{
					_inputDataProcessor = CreateInputDataProcessor();
				}

				return _inputDataProcessor;
			}
		}

		private WritableGraphComponentManager WritableGraphComponentManager
		{
			get
			{
				if (_writableGraphComponentManager == null)
				{
					_writableGraphComponentManager = new WritableGraphComponentManager(LogCategory, Target, Axes);
				}

				return _writableGraphComponentManager;
			}
		}

		private IEnumerable<IPlot> GetInputPlotsAt(Point relativePoint, Size plotAreaSize)
		{
			// The hit tolerance is two pixels, expressed in relative units. For a 400-pixel-wide
			// plot area it is 2/400 = 0.005 on either side of the point.
			double xRelativeMaximum = 2.0 / plotAreaSize.Width;
			double yRelativeMaximum = 2.0 / plotAreaSize.Height;

			for (int plotIndex = 0; plotIndex < InputPlots.Count; plotIndex++)
			{
				_inputDataCache.TryGetPlotData(plotIndex, out var plotData);
				// A plot with no cached data, or with fewer than two dimensions, cannot be hit and
				// is skipped.
				if (plotData.Data is RelativeDataCollection relativeData && relativeData.Count >= 2)
				{
					var xData = relativeData[0];
					var yData = relativeData[1];

					// Iterates over the collection's Size, the point count, not Count, which is
					// the dimension count checked above.
					for (int dataIndex = 0; dataIndex < relativeData.Size; dataIndex++)
					{
						var xDeviation = xData[dataIndex] - relativePoint.X;
						if (-xRelativeMaximum <= xDeviation && xDeviation <= xRelativeMaximum)
						{
							var yDeviation = yData[dataIndex] - relativePoint.Y;
							if (-yRelativeMaximum <= yDeviation && yDeviation <= yRelativeMaximum)
							{
								yield return InputPlots[plotIndex];
								// Stops at the first point inside the tolerance box so each plot
								// is yielded at most once.
								break;
							}
						}
					}
				}
			}
		}

		private void InitializeInstance()
		{
			InputData.CollectionChanging += OnInputDataCollectionChanging;
			InputPlots.CollectionChanging += OnInputPlotsCollectionChanging;
		}

		private void OnInputDataCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			// We do not actually respond to the Adding and Removing event here due to the 
			// hazard associated with the InvalidatePipeline.  We do not want to use 
			// a dirty InputDataCollection to invalidate the pipeline; moreover, we cannot
			// guarantee when the DataProcessorBase will read InputData.Count.

			OnGraphChildrenChanging(sender, e);

			// Start and count are captured now, before the collection is modified. The callback
			// then reprocesses from the start through the end of the collection, since later
			// entries shift, once the change is complete, when
			// InputData.Count is final. For removals the indices past the new end resolve to null
			// data in ProcessInputData.
			var start = e.StartingIndex;
			// The larger of added and removed counts covers replacements of unequal size.
			var change = Math.Max(e.NewItems.Count, e.OldItems.Count);
			var oldCount = InputData.Count;
			e.AddChangeCompleteCallback(() => ProcessInputData(IndexSet.Create(new TraitScope(start, Math.Max(start + change, Math.Max(oldCount, InputData.Count)) - start))));
		}

		private void OnInputPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			if (e.NewItems.Count > 0)
			{
				foreach (var obj in e.NewItems)
				{
					AddLogicalChild(obj);
				}
			}

			if (e.OldItems.Count > 0)
			{
				foreach (var obj in e.OldItems)
				{
					RemoveLogicalChild(obj);
				}
			}
		}

		private void ReRenderInputData(ICollection<int> plotIndices)
		{
			InputDataProcessor.RemapData(plotIndices);
		}

		private void ProcessInputData(IndexSet plotIndices)
		{
			// Plots must exist for every index before data is sent, because the pipeline renders
			// into those plots.
			WritableGraphComponentManager.VerifyOrCreatePlots(plotIndices.Values);

			Dictionary<int, object> pipelineInput = new Dictionary<int, object>();
			foreach (var plotIndex in plotIndices.Values)
			{
				// An index past the end of InputData maps to a null source, which the pipeline
				// receives explicitly for that plot instead of the index being omitted.
				var data = InputData.ElementAtOrDefault(plotIndex)?.GetData();
				var dataSource = (data == null) ? (object)null : new WritableGraphDataSource(data);
				pipelineInput.Add(plotIndex, dataSource);
			}

			InputDataProcessor.ProcessData(pipelineInput);
		}

		private void ScheduleRefreshInputData()
		{
			// Schedules data processing on the dispatcher thread
			if (_refreshInputData == null)
			{
				// The action is created once and reused. Each dispatch refreshes every input data
				// entry at Normal priority on the dispatcher thread.
				_refreshInputData = this.CreateAction(() =>
				{
					foreach (var inputData in InputData)
					{
						RefreshData(inputData);
					}
				}, DispatcherPriority.Normal);
			}

			_refreshInputData.Dispatch();
		}

		/// <summary>
		/// Stands in for the graph toward the input data pipeline and the component manager, so the
		/// overlay plots are processed and scaled separately from the graph's own plots. Coordinate
		/// and value queries are not supported on it and throw.
		/// </summary>
		private sealed class WritableGraphProxy : DependencyObject, IRenderableGraph<PlotRenderer>, IRenderableGraph, IQueryableGraph, IGraph, IDefaultDataProcessorTarget, IDispatchTarget, IGraphComponentManagerTarget
		{
			private readonly WritableGraph _graph;

			public WritableGraphProxy(WritableGraph graph)
			{
				_graph = graph;
				// Overlay data is always processed rather than rendered raw, while background
				// processing follows the owning graph's setting through a binding.
				SetValue(GraphConfiguration.AttemptRawDataRenderingProperty, false);
				this.SetBinding(GraphConfiguration.UseBackgroundProcessingProperty, Create.Binding(graph, GraphConfiguration.UseBackgroundProcessingProperty, null, null, BindingMode.Default));
			}

			public event EventHandler<DataProcessedEventArgs> DataProcessed
			{
				add
				{
					_graph.DataProcessed += value;
				}

				remove
				{
					_graph.DataProcessed -= value;
				}
			}

			public DataCollection Data { get; } = new DataCollection();

			public string Name
			{
				get
				{
					return _graph.Name;
				}
			}

			public RenderMode ActualRenderMode
			{
				get
				{
					return _graph.ActualRenderMode;
				}
			}

			public object DataSource
			{
				get
				{
					return null;
				}

				set
				{
					throw ExceptionBuilderBase.NotSupported();
				}
			}

			public PlotObserverCollection AllPlots
			{
				get
				{
					return _graph.WritableGraphComponentManager.AllPlots;
				}
			}

			public ScaleObserverCollection AllScales
			{
				get
				{
					return _graph.WritableGraphComponentManager.AllScales;
				}
			}

			public NotifyingCollection<PlotRenderer> DefaultPlotRenderers
			{
				get
				{
					return _defaultPlotRenderers;
				}
			}

			public bool IsProcessingData
			{
				get
				{
					return _graph.IsProcessingData;
				}
			}

			bool IDispatchTarget.CanReceiveMessages
			{
				get
				{
					// Dispatched messages are accepted only while the owning graph is loaded.
					return _graph.IsLoaded;
				}
			}

			Trait IDefaultDataProcessorTarget.DecomposeOption
			{
				get
				{
					return CoordinateSystemTrait.Cartesian;
				}
			}

			private IQueryableGraph QueryableGraph
			{
				get
				{
					return _graph;
				}
			}

			public Size GetPlotAreaSize()
			{
				return _graph.GetPlotAreaSize();
			}

			public Point GetPlotAreaPosition(MouseEventArgs e)
			{
				return _graph.GetPlotAreaPosition(e);
			}

			public Size GetPlotAreaSize(bool includeBorder)
			{
				return _graph.GetPlotAreaSize(includeBorder);
			}

			public IScaleObserver GetAxis(IPlot plot, Orientation orientation)
			{
				return _graph.GetWritableAxis(plot.Index, orientation);
			}

			public Orientation GetOrientation(IScale axis)
			{
				// Scales owned by the input plots are resolved here first, and any other scale is
				// delegated to the owning graph.
				Orientation? orientation = TryGetOrientation(axis);
				if (!orientation.HasValue)
				{
					return QueryableGraph.GetOrientation(axis);
				}

				return orientation.GetValueOrDefault();
			}

			public IScaleObserver GetScaleObserver(IScale scale)
			{
				int index = AllScales.IndexOf(scale);
				if (index < 0)
				{
					return QueryableGraph.GetScaleObserver(scale);
				}

				return AllScales[index];
			}

			public IPlotObserver GetPlotObserver(IPlot plot)
			{
				int index = AllPlots.IndexOf(plot);
				if (index < 0)
				{
					return QueryableGraph.GetPlotObserver(plot);
				}

				return AllPlots[index];
			}

			public bool ContainsAxis(IScale axis)
			{
				return TryGetOrientation(axis).HasValue || QueryableGraph.ContainsAxis(axis);
			}

			public bool ContainsScale(IScale scale)
			{
				return TryGetOrientation(scale).HasValue || QueryableGraph.ContainsScale(scale);
			}

			AbortOperation IDispatchTarget.BeginInvoke(Delegate method, DispatcherPriority priority, params object[] args)
			{
				return (AbortOperation)Dispatcher.BeginInvoke(method, priority, args);
			}

			bool IDispatchTarget.CheckAccess()
			{
				return CheckAccess();
			}

			[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
			void IDefaultDataProcessorTarget.RefreshPlots(IndexSet plotIndices)
			{
				// The requested indices are ignored, and a full refresh of all input data is
				// scheduled.
				_graph.ScheduleRefreshInputData();
			}

			void IDefaultDataProcessorTarget.UpdatePlotScales(int plotIndex, IList<IScale> scales)
			{
				_graph.WritableGraphComponentManager.UpdatePlotScales(plotIndex, scales);
			}

			void IDefaultDataProcessorTarget.UpdateMetadata(int plotIndex, ExtendedPropertyDictionary metadata)
			{
			}

			public void ReceiveData(IReadOnlyDictionary<int, PlotData> processedData)
			{
				// Only changed plot data is rendered. The processed buffers are released afterward
				// in either case, so neither the cache nor the plot area may keep references to
				// them beyond this call.
				if (_graph._inputDataCache.Update(processedData))
				{
					_graph.InputPlotArea?.RenderPlotData(this, processedData);
				}

				BufferExtensions.DisposeAllPlotDataBuffers(BufferLifetimeOperations.BuffersAndTraits, processedData.Values);
			}

			bool IGraphComponentManagerTarget.BeginInvalidatePipeline()
			{
				return _graph.InputDataProcessor.Invalidate();
			}

			void IGraphComponentManagerTarget.InvalidatePipeline(bool pipelineInvalidated)
			{
				// The non-short-circuit | makes sure Invalidate is always called, even when the
				// pipeline is already known to be invalidated.
				if (_graph.InputDataProcessor.Invalidate() | pipelineInvalidated)
				{
					// A pipeline invalidation reprocesses every input data index from zero.
					_graph.ProcessInputData(IndexSet.Create(new TraitScope(0, _graph.InputData.Count)));
				}
			}

			[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
			void IGraphComponentManagerTarget.InvalidatePlots(IndexSet plotIndices)
			{
				_graph.ProcessInputData(plotIndices);
			}

			void IGraphComponentManagerTarget.InvalidateVisuals(IndexSet plotIndices, bool force)
			{
				var plotArea = _graph.InputPlotArea;
				if (plotArea != null)
				{
					// Stale visuals are cleared before reprocessing. With no plot area, nothing is
					// cleared or reprocessed.
					plotIndices.Values.SafeForEach(plotArea.ClearPlotData);
					_graph.ProcessInputData(plotIndices);
				}
			}

			void IGraphComponentManagerTarget.OnPlotVisualChange(int plotIndex)
			{
				// Only plots that already have processed data are reprocessed for a visual change.
				if (_graph._inputDataCache.Contains(plotIndex))
				{
					_graph.ProcessInputData(IndexSet.Create(new TraitScope(plotIndex)));
				}
			}

			void IGraphComponentManagerTarget.OnScaleDataChange(IScale scale, ObservedChangeEventArgs e, ChangeKinds change)
			{
				// Scale changes caused by adjusting to the data itself are ignored, so an
				// autoscale does not trigger another remap.
				if (change.HasFlag(ChangeKinds.AdjustForData))
				{
					return;
				}

				int[] plotIndices = AllPlots
					.Where(plot => ShouldInvalidate(plot, scale))
					.Select(plot => ((IPlot)plot).Index)
					.ToArray();
				// Plots are remapped from their processed data without running the pipeline again.
				_graph.ReRenderInputData(plotIndices);
			}

			void IGraphComponentManagerTarget.OnScaleVisualChange(IScale scale, bool add)
			{
			}

			public void Refresh()
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public double DataToRelative(IScale scale, object value)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public Point DataToRelative(IPlot plot, IList value)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public Point DataToScreen(IPlot plot, IList value)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public object RelativeToData(IScale scale, double relativeValue)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IList RelativeToData(IPlot plot, Point relativePosition)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public Point RelativeToScreen(Point relativePosition)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IList ScreenToData(IPlot plot, Point screenPosition)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public Point ScreenToRelative(Point screenPosition)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public PlotValue GetValue(IPlot plot, int dataIndex)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public BufferCollection FindValues(IPlot plot, IRange horizontalRange, IRange verticalRange, bool isInclusive)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IEnumerable<IList<PlotValue>> FindAdjacentValues(IPlot plot, double relativeValue, Orientation orientation, bool isInclusive)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IEnumerable<IList<PlotValue>> FindNearestAdjacentValues(IPlot plot, Point relativePosition, bool isInclusive)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public PlotValue FindNearestValue(IPlot startingPlot, Point relativePosition, GraphQueryArgs args)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IEnumerable<PlotValue> FindNearestValues(IScale axis, double relativeValue, GraphQueryArgs args)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IEnumerable<IPlotObserver> GetPlots(IScale axis)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IScaleObserver GetDefaultAxis(Orientation orientation)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public IPlotObserver GetDefaultPlot()
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			public bool ContainsPlot(IPlot plot)
			{
				throw ExceptionBuilderBase.NotSupported();
			}

			private Orientation? TryGetOrientation(IScale scale)
			{
				int index = AllScales.IndexOf(scale);
				if (index < 0)
				{
					return null;
				}

				// Every scale in AllScales is expected to be a Cartesian scale observer. Any other
				// type fails the assertion.
				return AllScales[index].AssertType<CartesianScaleObserver>().ActualOrientation;
			}

			private bool ShouldInvalidate(IPlotObserver plotObserver, IScale scale)
			{
				// A null scale matches every plot. Plots with no cached data, or with empty data,
				// are never remapped.
				return (scale == null || plotObserver.Scales.Contains(scale))
					&& _graph._inputDataCache.TryGetPlotData(((IPlot)plotObserver).Index, out var plotData)
					&& plotData.Data.GetSize() > 0;
			}
		}
	}
}
