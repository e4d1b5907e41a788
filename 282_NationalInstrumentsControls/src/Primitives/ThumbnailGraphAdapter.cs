/*
 * Mirrors a LayeredGraph into a reduced, read-only thumbnail. Four CollectionViewSynchronizers
 * copy the graph's scales, plots, data and children into private collections, which are exposed
 * through read-only wrappers, and each item passes through a virtual filter-and-copy hook. Each
 * copy is bound back to its source and tagged with a weak reference to it, so the synchronizers
 * can pair a source with its copy; items the hooks reject become hidden placeholders.
 * HorizontalRange is kept in step with the graph's default horizontal axis in both directions, and
 * writes back to the axis wait while the graph is processing data. Initialize hooks the current
 * graph, and Uninitialize or OnGraphChanged unhooks it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Abstract base for thumbnail adapters; derived types decide what is copied by overriding the
	/// FilterAndCopy and FilterData hooks and report graph replacement through OnGraphChanged.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "not necessary here")]
	[TypeConverter(typeof(ThumbnailGraphAdapterConverter))]
	public abstract class ThumbnailGraphAdapter : Freezable
	{
		/// <summary>
		/// Targets are assigned first so copies have somewhere to land once InitializeGraph
		/// supplies sources, and _initialized is set before the call because InitializeGraph
		/// returns early without it. If BaseGraph is still null, only the targets are set and the
		/// graph is hooked later by OnGraphChanged.
		/// </summary>
		public void Initialize()
		{
			_axisSynchronizer.TargetCollection = AxesInternal;
			_plotSynchronizer.TargetCollection = PlotsInternal;
			_dataSynchronizer.TargetCollection = DataInternal;
			_childSynchronizer.TargetCollection = ChildrenInternal;

			// A range deferred during an earlier session must not be applied to the graph attached
			// now.
			_pendingHorizontalRangeChange = null;

			_initialized = true;

			InitializeGraph(BaseGraph);
		}

		/// <summary>
		/// Runs the steps of Initialize in reverse: the graph is detached before the synchronizer
		/// targets are cleared.
		/// </summary>
		public void Uninitialize()
		{
			_initialized = false;

			UninitializeGraph(BaseGraph);

			_childSynchronizer.TargetCollection = null;
			_dataSynchronizer.TargetCollection = null;
			_plotSynchronizer.TargetCollection = null;
			_axisSynchronizer.TargetCollection = null;
		}

		/// <summary>
		/// Order matters: the old graph is detached, BaseGraph is switched, then the new graph is
		/// attached, because the copy hooks read BaseGraph. While uninitialized the new graph is
		/// only stored, so a later Initialize attaches it.
		/// </summary>
		protected void OnGraphChanged(LayeredGraph oldGraph, LayeredGraph newGraph)
		{
			UninitializeGraph(oldGraph);
			BaseGraph = newGraph;
			InitializeGraph(newGraph);
		}

		/// <summary>
		/// Only Plot instances are copied; anything else gives null and is replaced by a hidden
		/// placeholder in FilterAndCopyPlotBase. The scale bindings go through
		/// _copiedScaleConverter, so the copy points at the adapter's matching axis rather than at
		/// the graph's own scale.
		/// </summary>
		protected virtual Plot FilterAndCopyPlot(IPlot plot)
		{
			var renderablePlot = plot as Plot;
			if (renderablePlot == null)
			{
				return null;
			}

			var newPlot = new Plot();
			newPlot.SetBinding(Plot.HorizontalScaleProperty, Create.Binding(renderablePlot, Plot.HorizontalScaleProperty, _copiedScaleConverter, null));
			newPlot.SetBinding(Plot.VerticalScaleProperty, Create.Binding(renderablePlot, Plot.VerticalScaleProperty, _copiedScaleConverter, null));
			// The renderer is replaced by a simplified copy, for example an area renderer becomes
			// a line in its fill colour.
			newPlot.SetBinding(RenderablePlot.RendererProperty, Create.Binding(renderablePlot, RenderablePlot.RendererProperty, RendererConverter.Instance, null));
			newPlot.SetBinding(Plot.VisibilityProperty, Create.Binding(renderablePlot, Plot.VisibilityProperty));
			return newPlot;
		}

		/// <summary>
		/// Returns null for non-Cartesian scales or when no graph is set, which leads to a default
		/// double axis. The copy is created for the data type of the original's data mapper and
		/// then bound to the original's properties.
		/// </summary>
		protected virtual ICartesianAxis FilterAndCopyAxis(IScale scale)
		{
			var originalAxis = scale as ICartesianAxis;
			if (originalAxis == null || BaseGraph == null)
			{
				return null;
			}

			DependencyProperty rangeProperty;
			IEnumerable<DependencyProperty> bindableProperties;
			// The generic maker picks CreateDefaultAxis<T> for the runtime data type, so a double
			// mapper yields an Axis<double> together with its range property and its bindable
			// properties.
			var newAxis = CreateDefaultAxis(originalAxis.GetDataMapper(BaseGraph).DataType, out rangeProperty,
											out bindableProperties);

			var newAxisAsDO = (DependencyObject)newAxis;
			foreach (var dependencyProperty in bindableProperties)
			{
				newAxisAsDO.SetBinding(dependencyProperty, Create.Binding(originalAxis, dependencyProperty));
			}
			var orientation = originalAxis.Orientation;
			newAxis.Orientation = orientation;
			// Horizontal copies fit their range to the thumbnail's data instead of following the
			// original. Vertical copies bind their range to the original, with no adjuster so that
			// the bound range stays as it is.
			if (orientation.IsHorizontal())
			{
				newAxis.Adjuster = RangeAdjuster.FitExactly;
			}
			else
			{
				newAxis.Adjuster = RangeAdjuster.None;
				newAxisAsDO.SetBinding(rangeProperty, Create.Binding(originalAxis, rangeProperty));
			}

			return newAxis;
		}

		/// <summary>
		/// Single-plot cursors are tried first, then multi-plot cursors; other children give null
		/// and become PlaceholderChild.
		/// </summary>
		protected virtual object FilterAndCopyChild(object child)
		{
			return CopyCursorProperties(child) ?? CopyMultiPlotCursorProperties(child);
		}

		/// <summary>
		/// Pass-through by default; a null result is turned into an empty double array by
		/// FilterDataBase.
		/// </summary>
		protected virtual object FilterData(object dataItem)
		{
			return dataItem;
		}

		/// <summary>
		/// This override and the three below each run the base copy and then CloneCommon, so every
		/// Freezable copy path carries BaseGraph across.
		/// </summary>
		protected override void CloneCore(Freezable sourceFreezable)
		{
			base.CloneCore(sourceFreezable);
			CloneCommon(sourceFreezable);
		}

		protected override void CloneCurrentValueCore(Freezable sourceFreezable)
		{
			base.CloneCurrentValueCore(sourceFreezable);
			CloneCommon(sourceFreezable);
		}

		protected override void GetAsFrozenCore(Freezable sourceFreezable)
		{
			base.GetAsFrozenCore(sourceFreezable);
			CloneCommon(sourceFreezable);
		}

		protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
		{
			base.GetCurrentValueAsFrozenCore(sourceFreezable);
			CloneCommon(sourceFreezable);
		}

		/// <summary>
		/// Only BaseGraph is copied; the clone's own _initialized is false, so it stays unhooked
		/// until Initialize is called on it.
		/// </summary>
		private void CloneCommon(Freezable sourceFreezable)
		{
			var adapter = sourceFreezable.AssertType<ThumbnailGraphAdapter>();
			BaseGraph = adapter.BaseGraph;
		}

		private void InitializeGraph(LayeredGraph graph)
		{
			if (graph == null || !_initialized)
			{
				return;
			}

			// The converters are created before the synchronizers get their sources, because plot,
			// axis and cursor copies bind through them.
			_copiedScaleConverter = new CopiedScaleConverter(graph.AllScales, Axes);
			_copiedPlotConverter = new CopiedPlotConverter(Plots);

			// The default horizontal scale is observed so that its data mapper changes feed
			// HorizontalRange; the current range is pushed once right away.
			_defaultHorizontalScaleObserver = ((IQueryableGraph)graph).GetDefaultAxis(Orientation.Horizontal);
			_defaultHorizontalScaleObserver.Change += OnDefaultHorizontalScaleObserverChange;
			SetThumbnailHorizontalRange(_defaultHorizontalScaleObserver.GetDataMapper(graph));

			_axisSynchronizer.SourceCollection = graph.AllScales.GetSimplifiedCollectionView();
			_plotSynchronizer.SourceCollection = graph.AllPlots.GetSimplifiedCollectionView();
			_dataSynchronizer.SourceCollection = graph.Data.GetSimplifiedCollectionView();
			_childSynchronizer.SourceCollection = graph.Children.GetSimplifiedCollectionView();

			// Children, data and plots get batch handlers, but scales do not, so axis changes are
			// not wrapped in an init scope.
			graph.DataProcessed += OnBaseGraphDataProcessed;
			graph.Children.CollectionChanging += OnGraphChildrenBatchBeginning;
			graph.Data.CollectionChanging += OnGraphDataBatchBeginning;
			graph.AllPlots.CollectionChanging += OnGraphPlotsBatchBeginning;
		}

		/// <summary>
		/// There is no _initialized check, so this also runs for a graph that was stored but never
		/// hooked, and it must cope with the null fields left in that case.
		/// </summary>
		private void UninitializeGraph(LayeredGraph graph)
		{
			if (graph == null)
			{
				return;
			}

			// Disposing the converters drops their collection references, so bindings still
			// evaluating afterwards return null instead of indexing stale collections.
			FrameworkExtensions.SafeDispose(ref _copiedScaleConverter);
			FrameworkExtensions.SafeDispose(ref _copiedPlotConverter);

			if (_defaultHorizontalScaleObserver != null)
			{
				_defaultHorizontalScaleObserver.Change -= OnDefaultHorizontalScaleObserverChange;
				_defaultHorizontalScaleObserver = null;
			}

			graph.Children.CollectionChanging -= OnGraphChildrenBatchBeginning;
			graph.Data.CollectionChanging -= OnGraphDataBatchBeginning;
			graph.AllPlots.CollectionChanging -= OnGraphPlotsBatchBeginning;
			graph.DataProcessed -= OnBaseGraphDataProcessed;

			_childSynchronizer.SourceCollection = null;
			_dataSynchronizer.SourceCollection = null;
			_plotSynchronizer.SourceCollection = null;
			_axisSynchronizer.SourceCollection = null;
		}

		private void OnGraphChildrenBatchBeginning(object o, NotifyCollectionChangingEventArgs e)
		{
			OnBatchBeginning(ChildrenInternal, e);
		}

		private void OnGraphDataBatchBeginning(object o, NotifyCollectionChangingEventArgs e)
		{
			OnBatchBeginning(DataInternal, e);
		}

		private void OnGraphPlotsBatchBeginning(object o, NotifyCollectionChangingEventArgs e)
		{
			OnBatchBeginning(PlotsInternal, e);
		}

		/// <summary>
		/// Each batch opens one BeginInit on the target and registers the matching EndInit to run
		/// when the batch completes, so the copies receive the batch as a single init scope.
		/// </summary>
		private static void OnBatchBeginning(ISupportInitialize collection, NotifyCollectionChangingEventArgs e)
		{
			collection.BeginInit();
			e.AddChangeCompleteCallback(collection.EndInit);
		}

		private void OnDefaultHorizontalScaleObserverChange(object sender, ObservedChangeEventArgs e)
		{
			// Only data mapper changes alter the range; other observed changes are ignored.
			if (e.EventArgs is DataMapperChangedEventArgs && BaseGraph != null)
			{
				SetThumbnailHorizontalRange(sender.AssertType<IScale>().GetDataMapper(BaseGraph));
			}
		}

		/// <summary>
		/// The flag marks the write as coming from the graph, so OnHorizontalRangeChanged does not
		/// send the same range straight back to the axis.
		/// </summary>
		private void SetThumbnailHorizontalRange(IDataMapper sender)
		{
			using (_horizontalRangeChanging.SetFlag())
			{
				this.SafeSetCurrentValue(HorizontalRangeProperty, sender.UnwrapTo<IRangeDataMapper>().GetRange());
			}
		}

		private void OnHorizontalRangeChanged(IRange oldRange, IRange newRange)
		{
			// Returns when the change is one the adapter made itself, when the range is null, or
			// when no graph or default axis is attached.
			if (_horizontalRangeChanging.IsSet || newRange == null || BaseGraph == null || _defaultHorizontalScaleObserver == null)
			{
				return;
			}

			if (BaseGraph.IsProcessingData)
			{
				// Only the latest range is kept; a later change while processing continues
				// overwrites an earlier one.
				_pendingHorizontalRangeChange = newRange;
				return;
			}

			// The setter is made for the axis data type; for double it calls
			// SetGraphDefaultAxisHorizontalRange<double>, which assigns Axis<double>.Range.
			var dataType = _defaultHorizontalScaleObserver.GetDataMapper(BaseGraph).DataType;
			var set = _setGraphDefaultAxisHorizontalRangeMaker.Make(dataType);
			var axis = _defaultHorizontalScaleObserver.UnwrapTo<ICartesianAxis>();
			set(axis, newRange);
		}

		/// <summary>
		/// Applies a deferred range once processing ends. While the graph is still busy it returns
		/// before OnDataProcessed, so DataProcessed is not raised for that notification.
		/// </summary>
		private void OnBaseGraphDataProcessed(object sender, DataProcessedEventArgs e)
		{
			if (_pendingHorizontalRangeChange != null)
			{
				// don't do anything if the graph is still busy processing
				if (BaseGraph.IsProcessingData)
				{
					return;
				}

				// update the range based on the last pending change
				OnHorizontalRangeChanged(null, _pendingHorizontalRangeChange);
				// Cleared only after the call; IsProcessingData was just found false, so the call
				// applies the range rather than deferring it again.
				_pendingHorizontalRangeChange = null;
			}
			OnDataProcessed(e);
		}

		/// <summary>
		/// A null item would be skipped the way a null child is, so an empty array keeps a place
		/// for each data item.
		/// </summary>
		private object FilterDataBase(object dataItem)
		{
			return FilterData(dataItem) ?? Default<double>.EmptyArray;
		}

		private object FilterAndCopyChildBase(object graphChild)
		{
			// must always try to get a non-null value, or CollectionViewSynchronizer will ignore this child
			var newChild = FilterAndCopyChild(graphChild) ?? PlaceholderChild;
			// PlaceholderChild is not a DependencyObject, so it is not tagged; the comparer then
			// compares it by its own identity.
			TaggedCopyEqualityComparer.TagTargetWithSource(graphChild, newChild);
			return newChild;
		}

		/// <summary>
		/// Yields null for anything that is not a Cursor. The copy's plot comes from the original's
		/// actual plot through _copiedPlotConverter, so it tracks the matching thumbnail plot. A
		/// zero target size and no shape leave the copy nothing to grab.
		/// </summary>
		private CursorBase CopyCursorProperties(object graphChild)
		{
			Cursor oldCursor;
			Cursor newCursor;
			if (TryCopyCursorBase(graphChild, out oldCursor, out newCursor))
			{
				newCursor.SetBinding(Cursor.PlotProperty, Create.Binding(oldCursor, Cursor.ActualPlotProperty, _copiedPlotConverter));
				newCursor.SetBinding(Cursor.ValueInternalProperty, Create.Binding(oldCursor, Cursor.ValueProperty));
				newCursor.TargetSize = new Size(0, 0);
				newCursor.TargetShape = null;
			}
			return newCursor;
		}

		private CursorBase CopyMultiPlotCursorProperties(object graphChild)
		{
			MultiPlotCursor oldCursor;
			MultiPlotCursor newCursor;
			if (TryCopyCursorBase(graphChild, out oldCursor, out newCursor))
			{
				// The axis value is bound one way only, and the axis goes through
				// _copiedScaleConverter to reach the thumbnail's matching axis.
				newCursor.SetBinding(MultiPlotCursor.AxisValueProperty, Create.Binding(oldCursor, MultiPlotCursor.AxisValueProperty, null, null, BindingMode.OneWay));
				newCursor.SetBinding(MultiPlotCursor.AxisProperty, Create.Binding(oldCursor, MultiPlotCursor.AxisProperty, _copiedScaleConverter));
				newCursor.TargetSize = new Size(0, 0);
				newCursor.TargetShape = null;
			}
			return newCursor;
		}

		/// <summary>
		/// Reports false with a null copy when the child is not a T. Otherwise the new cursor is
		/// read-only, does not snap to data, hides its label and value, and shares brush, dash
		/// pattern, visibility and z-order with the original through bindings.
		/// </summary>
		private static bool TryCopyCursorBase<T>(object graphChild, out T oldCursor, out T newCursor) where T : CursorBase, new()
		{
			oldCursor = graphChild as T;
			if (oldCursor == null)
			{
				newCursor = default(T);
				return false;
			}

			newCursor = new T
			            	{
			            		SnapToData = false,
			            		LabelVisibility = Visibility.Collapsed,
			            		ValueVisibility = Visibility.Collapsed,
			            		InteractionMode = CursorInteractionModes.ReadOnly
			            	};
			newCursor.SetBinding(CursorBase.CrosshairBrushProperty, Create.Binding(oldCursor, CursorBase.CrosshairBrushProperty));
			newCursor.SetBinding(CursorBase.CrosshairDashArrayProperty, Create.Binding(oldCursor, CursorBase.CrosshairDashArrayProperty));
			newCursor.SetBinding(CursorBase.VisibilityProperty, Create.Binding(oldCursor, CursorBase.VisibilityProperty));
			newCursor.SetBinding(CursorBase.ZIndexProperty, Create.Binding(oldCursor, CursorBase.ZIndexProperty));
			return true;
		}

		/// <summary>
		/// A placeholder is kept for each rejected plot because CopiedPlotConverter looks plots up
		/// by index: a cursor on graph plot 2 must find Plots[2] even when plot 1 was not copied.
		/// </summary>
		private Plot FilterAndCopyPlotBase(IPlot graphPlot)
		{
			var newPlot = FilterAndCopyPlot(graphPlot) ?? CreatePlaceholderPlot();
			TaggedCopyEqualityComparer.TagTargetWithSource(graphPlot, newPlot);
			return newPlot;
		}

		/// <summary>
		/// Collapsed and not adjusting either scale, so a placeholder neither draws nor changes the
		/// ranges.
		/// </summary>
		private static Plot CreatePlaceholderPlot()
		{
			return new Plot
			{
				Visibility = Visibility.Collapsed,
				AdjustHorizontalScale = false,
				AdjustVerticalScale = false
			};
		}

		/// <summary>
		/// As with plots, a rejected scale still gets an axis, a hidden double one, so that Axes
		/// stays index-aligned with the graph's scales, which CopiedScaleConverter depends on.
		/// </summary>
		private ICartesianAxis FilterAndCopyAxisBase(IScale graphScale)
		{
			var axis = FilterAndCopyAxis(graphScale) ?? CreateDefaultAxis<double>().Item1;
			TaggedCopyEqualityComparer.TagTargetWithSource(graphScale, axis);
			return axis;
		}

		/// <summary>
		/// Unpacks the triple made for the given type: the axis is returned, and its range property
		/// and bindable properties come back through the out parameters.
		/// </summary>
		private static ICartesianAxis CreateDefaultAxis(Type graphScaleType,
		                                                out DependencyProperty rangeProperty,
		                                                out IEnumerable<DependencyProperty> bindableProperties)
		{
			var triple = _createDefaultAxisMaker.Make(graphScaleType)();
			rangeProperty = triple.Item2;
			bindableProperties = triple.Item3;
			return triple.Item1;
		}

		/// <summary>
		/// Returns true only to match the Func shape the generic maker needs.
		/// </summary>
		private static bool SetGraphDefaultAxisHorizontalRange<T>(Axis<T> graphAxis, Range<T> newRange)
		{
			graphAxis.Range = newRange;
			return true;
		}

		/// <summary>
		/// The default axis is collapsed and has no major grid lines. IsInverted and ScaleKind are
		/// the properties bound from the original.
		/// </summary>
		private static Triple<ICartesianAxis, DependencyProperty, DependencyProperty[]> CreateDefaultAxis<T>()
		{
			var rangeProperty = Axis<T>.RangeProperty;
			var bindableProperties = new[] { Axis<T>.IsInvertedProperty, Axis<T>.ScaleKindProperty };
			return Create.Triple<ICartesianAxis, DependencyProperty,
			       		DependencyProperty[]>(new Axis<T> { Visibility = Visibility.Collapsed, MajorGridLines = null }, rangeProperty,
			       		                      bindableProperties);
		}

		/// <summary>
		/// The tag is a WeakReference, so a copy does not keep its source alive.
		/// </summary>
		private static WeakReference GetSource(DependencyObject element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			return (WeakReference)element.GetValue(SourceProperty);
		}

		private static void SetSource(DependencyObject element, WeakReference value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
			element.SetValue(SourceProperty, value);
		}

		/// <summary>
		/// The comparer lets the synchronizers match a graph item with its tagged copy; the data
		/// synchronizer has none because data items are not tagged.
		/// </summary>
		private readonly CollectionViewSynchronizer _axisSynchronizer = new CollectionViewSynchronizer(TaggedCopyEqualityComparer.Instance);
		private readonly CollectionViewSynchronizer _plotSynchronizer = new CollectionViewSynchronizer(TaggedCopyEqualityComparer.Instance);
		private readonly CollectionViewSynchronizer _childSynchronizer = new CollectionViewSynchronizer(TaggedCopyEqualityComparer.Instance);
		private readonly CollectionViewSynchronizer _dataSynchronizer = new CollectionViewSynchronizer();
		private readonly ScopedFlag _horizontalRangeChanging = new ScopedFlag("Horizontal Range Changing");

		private IRange _pendingHorizontalRangeChange;
		private CopiedScaleConverter _copiedScaleConverter;
		private CopiedPlotConverter _copiedPlotConverter;
		private IScaleObserver _defaultHorizontalScaleObserver;
		private bool _initialized;
		/// <summary>
		/// One shared instance stands in for every rejected child.
		/// </summary>
		internal static readonly object PlaceholderChild = new object();

		/// <summary>
		/// Built from the double instance of the method; Make supplies the same method closed over
		/// another data type.
		/// </summary>
		private static readonly IGenericMaker<Func<ICartesianAxis, IRange, bool>> _setGraphDefaultAxisHorizontalRangeMaker =
			GenericMemberUtility.CreateMethodMaker<ICartesianAxis, IRange, bool>(
				() => SetGraphDefaultAxisHorizontalRange<double>(null, default(Range<double>)));

		private static readonly IGenericMaker<Func<Triple<ICartesianAxis, DependencyProperty, DependencyProperty[]>>>
			_createDefaultAxisMaker = GenericMemberUtility.CreateMethodMaker<Triple<ICartesianAxis, DependencyProperty, DependencyProperty[]>>(
				() => CreateDefaultAxis<double>());

		/// <summary>
		/// Read-only to callers; set only by OnGraphChanged and CloneCommon.
		/// </summary>
		private static readonly DependencyPropertyKey BaseGraphPropertyKey = DependencyProperty.RegisterReadOnly(
			"BaseGraph", typeof(LayeredGraph), typeof(ThumbnailGraphAdapter), new PropertyMetadata());
		public static readonly DependencyProperty BaseGraphProperty = BaseGraphPropertyKey.DependencyProperty;
		/// <summary>
		/// Every change, including adapter-made ones, passes through HorizontalRangeChangedShim to
		/// OnHorizontalRangeChanged.
		/// </summary>
		public static readonly DependencyProperty HorizontalRangeProperty = DependencyProperty.Register(
			"HorizontalRange", typeof (IRange), typeof (ThumbnailGraphAdapter),
			new PropertyMetadata(HorizontalRangeChangedShim));
		private static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached(
			"Source", typeof(WeakReference), typeof(ThumbnailGraphAdapter), new PropertyMetadata());

		private readonly AxisCollection _privateBackingFieldForProperty_AxesInternal;
		private readonly ReadOnlyNotifyingCollection<ICartesianAxis> _privateBackingFieldForProperty_Axes;
		private readonly PlotCollection _privateBackingFieldForProperty_PlotsInternal;
		private readonly ReadOnlyNotifyingCollection<Plot> _privateBackingFieldForProperty_Plots;
		private readonly ObjectCollection _privateBackingFieldForProperty_ChildrenInternal;
		private readonly ReadOnlyNotifyingCollection<object> _privateBackingFieldForProperty_Children;
		private readonly ObjectCollection _privateBackingFieldForProperty_DataInternal;
		private readonly ReadOnlyNotifyingCollection<object> _privateBackingFieldForProperty_Data;
		private EventHandler<DataProcessedEventArgs> _privateBackingFieldForEvent_DataProcessed;

		/// <summary>
		/// Each public collection is a read-only view over its private counterpart, which only the
		/// synchronizers fill. The synchronizers are field-initialized, so they exist when
		/// InitializeInstance assigns their converters.
		/// </summary>
		protected ThumbnailGraphAdapter()
		{
			_privateBackingFieldForProperty_AxesInternal = new AxisCollection();
			_privateBackingFieldForProperty_Axes = new ReadOnlyNotifyingCollection<ICartesianAxis>(AxesInternal);
			_privateBackingFieldForProperty_PlotsInternal = new PlotCollection();
			_privateBackingFieldForProperty_Plots = new ReadOnlyNotifyingCollection<Plot>(PlotsInternal);
			_privateBackingFieldForProperty_ChildrenInternal = new ObjectCollection();
			_privateBackingFieldForProperty_Children = new ReadOnlyNotifyingCollection<object>(ChildrenInternal);
			_privateBackingFieldForProperty_DataInternal = new ObjectCollection();
			_privateBackingFieldForProperty_Data = new ReadOnlyNotifyingCollection<object>(DataInternal);
			InitializeInstance();
		}

		private void InitializeInstance()
		{
			// Axis and plot items are cast to IScale and IPlot before they reach the typed copy
			// methods.
			_axisSynchronizer.ItemConverter = o => FilterAndCopyAxisBase((IScale)o);
			_plotSynchronizer.ItemConverter = o => FilterAndCopyPlotBase((IPlot)o);
			_dataSynchronizer.ItemConverter = FilterDataBase;
			_childSynchronizer.ItemConverter = FilterAndCopyChildBase;
		}

		public LayeredGraph BaseGraph
		{
			get
			{
				return (LayeredGraph)GetValue(BaseGraphProperty);
			}
			private set
			{
				SetValue(BaseGraphPropertyKey, value);
			}
		}

		public IRange HorizontalRange
		{
			get { return (IRange)GetValue(HorizontalRangeProperty); }
			set { SetValue(HorizontalRangeProperty, value); }
		}

		private static void HorizontalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ThumbnailGraphAdapter)d).OnHorizontalRangeChanged((IRange)e.OldValue, (IRange)e.NewValue);
		}

		private AxisCollection AxesInternal
		{
			get { return _privateBackingFieldForProperty_AxesInternal; }
		}

		public ReadOnlyNotifyingCollection<ICartesianAxis> Axes
		{
			get { return _privateBackingFieldForProperty_Axes; }
		}

		private PlotCollection PlotsInternal
		{
			get { return _privateBackingFieldForProperty_PlotsInternal; }
		}

		public ReadOnlyNotifyingCollection<Plot> Plots
		{
			get { return _privateBackingFieldForProperty_Plots; }
		}

		private ObjectCollection ChildrenInternal
		{
			get { return _privateBackingFieldForProperty_ChildrenInternal; }
		}

		public ReadOnlyNotifyingCollection<object> Children
		{
			get { return _privateBackingFieldForProperty_Children; }
		}

		private ObjectCollection DataInternal
		{
			get { return _privateBackingFieldForProperty_DataInternal; }
		}

		public ReadOnlyNotifyingCollection<object> Data
		{
			get { return _privateBackingFieldForProperty_Data; }
		}

		public event EventHandler<DataProcessedEventArgs> DataProcessed
		{
			add { _privateBackingFieldForEvent_DataProcessed += value; }
			remove { _privateBackingFieldForEvent_DataProcessed -= value; }
		}

		protected virtual void OnDataProcessed(DataProcessedEventArgs e)
		{
			DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
			// The delegate is read into a local, so a handler removed on another thread between
			// the null check and the call cannot leave a null to invoke.
			EventHandler<DataProcessedEventArgs> handler = Interlocked.CompareExchange(ref _privateBackingFieldForEvent_DataProcessed, null, null);
			if (handler != null)
			{
				handler(this, e);
			}
		}

		/// <summary>
		/// Equality by tagged source: a source and its copy compare equal because both unwrap to
		/// the same object. Untagged items, including non-dependency objects, unwrap to themselves.
		/// </summary>
		private sealed class TaggedCopyEqualityComparer : IEqualityComparer
		{
			[SuppressMessage("Microsoft.Design", "CA1720:Identifier 'obj' contains type name", Justification = "Name set by Microsoft-owned interface")]
			int IEqualityComparer.GetHashCode(object obj)
			{
				// Hashes the unwrapped object, so a copy and its source hash alike, as Equals
				// requires.
				return Unwrap(obj).SafeGetHashCode();
			}

			bool IEqualityComparer.Equals(object x, object y)
			{
				// Reference comparison of the unwrapped objects, so two different sources never
				// match even if they are equal by value.
				return Unwrap(x) == Unwrap(y);
			}

			private TaggedCopyEqualityComparer()
			{
			}

			private static object Unwrap(object baseItem)
			{
				var dependencyObject = baseItem as DependencyObject;
				if(dependencyObject == null)
				{
					return baseItem;
				}
				// A collected source gives null; an untagged item is its own source.
				var source = GetSource(dependencyObject);
				return source != null ? source.Target : baseItem;
			}

			internal static readonly TaggedCopyEqualityComparer Instance = new TaggedCopyEqualityComparer();

			public static void TagTargetWithSource(object source, object target)
			{
				var element = target as DependencyObject;
				if(element != null)
				{
					SetSource(element, new WeakReference(source));
				}
			}
		}

		/// <summary>
		/// Maps a graph scale to the adapter axis at the same position; for example the third entry
		/// in AllScales maps to Axes[2]. ConvertBack returns UnsetValue, so nothing flows back to
		/// the graph.
		/// </summary>
		private sealed class CopiedScaleConverter : IValueConverter, IDisposable
		{
			private ScaleObserverCollection _graphScales;
			private ReadOnlyNotifyingCollection<ICartesianAxis> _adapterScales;

			public CopiedScaleConverter(ScaleObserverCollection graphScales, ReadOnlyNotifyingCollection<ICartesianAxis> adapterScales)
			{
				_graphScales = graphScales;
				_adapterScales = adapterScales;
			}

			public void Dispose()
			{
				_graphScales = null;
				_adapterScales = null;
			}

			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				// After Dispose both collections are null, so every conversion yields null.
				if (value == null || _graphScales == null || _adapterScales == null)
				{
					return null;
				}
				var index = ((IEnumerable<object>)_graphScales).IndexOf(value);
				return _adapterScales[index];
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				return DependencyProperty.UnsetValue;
			}
		}

		/// <summary>
		/// Maps a plot observer to the adapter plot at the observer's index; invalid observers, or
		/// a disposed converter, give null.
		/// </summary>
		private sealed class CopiedPlotConverter : IValueConverter, IDisposable
		{
			private ReadOnlyNotifyingCollection<Plot> _adapterPlots;

			public CopiedPlotConverter(ReadOnlyNotifyingCollection<Plot> adapterPlots)
			{
				_adapterPlots = adapterPlots;
			}

			public void Dispose()
			{
				_adapterPlots = null;
			}

			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				var plotObserver = value as IPlotObserver;
				if (plotObserver == null || !plotObserver.IsValid || _adapterPlots == null)
				{
					return null;
				}
				var index = plotObserver.Index;
				return _adapterPlots[index];
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				return DependencyProperty.UnsetValue;
			}
		}

		/// <summary>
		/// Builds simplified renderers for thumbnail drawing; renderer types it does not handle
		/// give null.
		/// </summary>
		private sealed class RendererConverter : IValueConverter
		{
			private RendererConverter()
			{
			}

			public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
			{
				if (value == null)
				{
					return null;
				}
				return CopyPlotRendererProperties(value);
			}

			public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
			{
				return DependencyProperty.UnsetValue;
			}

			private static PlotRenderer CopyPlotRendererProperties(object value)
			{
				// Types are tried in order and the first match wins. Area and bar renderers both
				// become lines, and groups recurse.
				return CopyLinePlotRendererProperties(value as LinePlotRenderer) ??
				       CopyPointPlotRendererProperties(value as PointPlotRenderer) ??
				       CopyAreaPlotRendererProperties(value as AreaPlotRenderer) ??
				       CopyBarPlotRendererProperties(value as BarPlotRenderer) ??
				       CopyPlotRendererGroupProperties(value as PlotRendererGroup);
			}

			private static PlotRenderer CopyLinePlotRendererProperties(LinePlotRenderer oldRenderer)
			{
				if (oldRenderer == null)
				{
					return null;
				}
				return new LinePlotRenderer
						{
							Stroke = oldRenderer.Stroke,
							StrokeDashArray = oldRenderer.StrokeDashArray,
							StrokeDashOffset = oldRenderer.StrokeDashOffset,
							LineStep = oldRenderer.LineStep,
						};
			}

			private static PlotRenderer CopyPointPlotRendererProperties(PointPlotRenderer oldRenderer)
			{
				if (oldRenderer == null)
				{
					return null;
				}
				// Keeps the fill colour but draws each point as a 1x1 rectangle without stroke.
				return new PointPlotRenderer
						{
							Fill = oldRenderer.Fill,
							StrokeThickness = 0.0f,
							Size = new Size(1.0f, 1.0f),
							Shape = PointShape.Rectangle
						};
			}

			private static PlotRenderer CopyAreaPlotRendererProperties(AreaPlotRenderer oldRenderer)
			{
				if (oldRenderer == null)
				{
					return null;
				}
				// Area plots are drawn as a line stroked with the area's fill.
				return new LinePlotRenderer { Stroke = oldRenderer.Fill };
			}

			private static PlotRenderer CopyBarPlotRendererProperties(BarPlotRenderer oldRenderer)
			{
				if (oldRenderer == null)
				{
					return null;
				}
				// Bar plots are likewise drawn as a line in the bar fill colour.
				return new LinePlotRenderer { Stroke = oldRenderer.Fill };
			}

			/// <summary>
			/// Inner renderers are copied recursively and those that give null are dropped, so a
			/// group of unsupported renderers ends up empty but not null.
			/// </summary>
			private static PlotRenderer CopyPlotRendererGroupProperties(PlotRendererGroup oldRendererGroup)
			{
				if (oldRendererGroup == null)
				{
					return null;
				}
				var newRendererGroup = new PlotRendererGroup();
				foreach (var oldRenderer in oldRendererGroup.PlotRenderers)
				{
					var newRenderer = CopyPlotRendererProperties(oldRenderer);
					if (newRenderer != null)
					{
						newRendererGroup.PlotRenderers.Add(newRenderer);
					}
				}
				return newRendererGroup;
			}

			public static readonly RendererConverter Instance = new RendererConverter();
		}
	}
}
