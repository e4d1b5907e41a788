/*
 * Hosts a miniature Graph from the control template and keeps it in step with a
 * ThumbnailGraphAdapter, whose axes, plots, data and children are copied in and then mirrored
 * change by change. Every scale the internal graph gains is collapsed and loses its major grid
 * lines, so only plot content shows. The template's RangeCursor viewport has its actual horizontal
 * range bound to a private dependency property. When that range changes, both the old and the new
 * range are mapped to screen coordinates and offered to ViewportRelativeHorizontalRangeChanging
 * handlers, and the accepted range is written back to the adapter under a re-entrancy flag.
 */
namespace NationalInstruments.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using NationalInstruments.Controls.Data;
	using NationalInstruments.Controls.Internal;
	using NationalInstruments.Controls.Primitives;
	using NationalInstruments.Controls.Rendering;
	using NationalInstruments.Restricted;
	using MathUtility = NationalInstruments.Controls.Internal.MathUtility;

	/// <summary>
	/// Represents a miniature view of a full-size <see cref="Graph"/>.
	/// </summary>
	/// <remarks>
	/// <para>A <see cref="GraphThumbnail"/> has no axis visuals or labels, and has a graph area background different from its background.</para>
	/// <para>Dragging inside a <see cref="GraphThumbnail"/> can be used to pan the area of the graph displayed in a <see cref="RangeCursor"/>.</para>
	/// </remarks>
	[TemplatePart(Name = InternalGraphName, Type = typeof(Graph))]
	[TemplatePart(Name = ViewportName, Type = typeof(RangeCursor))]
	[TemplatePart(Name = MouseInteractionBlockerName, Type = typeof(UIElement))]
	public class GraphThumbnail : Control
	{
		#region ViewportActualHorizontalRange Private State

		/// <summary>
		/// Set only while this control writes the accepted range back to GraphAdapter, so that
		/// range-change notifications raised during that write return early instead of recursing.
		/// </summary>
		private readonly ScopedFlag _horizontalViewportRangeChanging = new ScopedFlag("Horizontal Viewport Range Changing");
		/// <summary>
		/// Last data range pushed to the adapter. It is null until the first viewport change, and
		/// is reset to null when mapping fails, so the next change treats the current range as its
		/// own previous value.
		/// </summary>
		private IRange _oldViewportDataRange;

		#endregion ViewportActualHorizontalRange Private State

		#region Other Private State

		/// <summary>
		/// Number of children the template's graph already had before adapter children were
		/// inserted at the front. Only the leading Children.Count minus this value are ever
		/// replaced, and it is zero while no internal graph is attached.
		/// </summary>
		private int _interalGraphPreExistingChildren;

		#endregion Other Private State

		#region Static Construction

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static GraphThumbnail()
		{
			// Points the control at its own default style, which must supply the PART_ template
			// parts used below.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(GraphThumbnail), new FrameworkPropertyMetadata(typeof(GraphThumbnail)));

			// The thumbnail's background and border brush default to a graph's plot-area defaults,
			// so the whole thumbnail looks like a plot area.
			var backgroundMetadata = new FrameworkPropertyMetadata(LayeredGraph.PlotAreaBackgroundProperty.DefaultMetadata.DefaultValue);
			BackgroundProperty.OverrideMetadata(typeof(GraphThumbnail), backgroundMetadata);

			var borderBrushMetadata = new FrameworkPropertyMetadata(LayeredGraph.PlotAreaBorderBrushProperty.DefaultMetadata.DefaultValue);
			BorderBrushProperty.OverrideMetadata(typeof(GraphThumbnail), borderBrushMetadata);

			// Static field initializers run before this body, so the read-only key already exists
			// when its public identifier is taken from it.
			ActualRenderModeProperty = ActualRenderModePropertyKey.DependencyProperty;
		}

		#endregion Static Construction

		#region Instance Construction and Initialization

		/// <summary>
		/// Initializes a new instance of <see cref="GraphThumbnail"/>.
		/// </summary>
		public GraphThumbnail()
		{
			// The collection must exist before InitializeInstance subscribes to its
			// CollectionChanging event.
			DefaultPlotRenderers = new PlotRendererCollection();

			InitializeInstance();
		}

		/// <summary>
		/// Called by the framework when a new visual tree has been created.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// Each template part is handled the same way: keep the previous instance, fetch the
			// new one by name (null if missing or of the wrong type), then let the matching
			// Initialize method detach from the old and attach to the new. The internal graph is
			// set up first, so adapter content is already in it by the time the viewport binding
			// starts reporting ranges.
			base.OnApplyTemplate();

			// remove existing chart
			var oldTemplateValue_InternalGraph = InternalGraph;
			_privateBackingFieldForProperty_InternalGraph = GetTemplateChild(InternalGraphName) as Graph;
			InitializeInternalGraph(oldTemplateValue_InternalGraph, InternalGraph);

			// remove existing ViewportRange
			var oldTemplateValue_Viewport = Viewport;
			Viewport = GetTemplateChild(ViewportName) as RangeCursor;
			InitializeViewport(oldTemplateValue_Viewport, Viewport);

			// remove existing MouseInteractionBlocker
			var oldTemplateValue_MouseInteractionBlocker = MouseInteractionBlocker;
			_privateBackingFieldForProperty_MouseInteractionBlocker = GetTemplateChild(MouseInteractionBlockerName) as UIElement;
			InitializeMouseInteractionBlocker(oldTemplateValue_MouseInteractionBlocker, MouseInteractionBlocker);
		}

		private void InitializeInstance()
		{
			// Copies the private property's default, Vector, into ActualRenderMode, so the public
			// value starts as Vector rather than its own registered default of Auto.
			OnInternalGraphActualRenderModeChanged();
			DefaultPlotRenderers.CollectionChanging += OnDefaultPlotRenderersCollectionChanging;
		}

		#endregion Instance Construction and Initialization

		/// <summary>
		/// Updates the visual layout of the Graph to conform to any changed measurements.
		/// </summary>
		public void Refresh()
		{
			// Does nothing until a template providing PART_InternalGraph has been applied.
			InternalGraph?.Refresh();
		}

		/// <summary>
		/// Specifies whether the viewport is being dragged to a different location.
		/// </summary>
		public bool IsDragging
		{
			// False whenever the template supplied no viewport.
			get { return Viewport != null && Viewport.IsDragging; }
		}

		/// <summary>
		/// Gets the size of the Graph's plot area.
		/// </summary>
		/// <returns>
		/// A <see cref="Size"/> structure representing the size of the Graph's area. 
		/// Size is set to <see cref="Size.Empty"/> if <see cref="InternalGraph"/> is <see langword="null"/></returns>
		public Size GetPlotAreaSize()
		{
			return GetPlotAreaSize(false);
		}

		/// <summary>
		/// Gets the size of the Graph's plot area.
		/// </summary>
		/// <param name="includeBorder">Indicates whether to include the border width in the calculation of the size.</param>
		/// <returns>
		/// A <see cref="Size"/> structure representing the size of the Graph's area. 
		/// Size is set to <see cref="Size.Empty"/> if <see cref="InternalGraph"/> is <see langword="null"/></returns>
		public Size GetPlotAreaSize(bool includeBorder)
		{
			// Before the template is applied this returns Size.Empty instead of throwing.
			return (InternalGraph != null) ? InternalGraph.GetPlotAreaSize(includeBorder) : System.Windows.Size.Empty;
		}

		#region DefaultPlotRenderers Property

		/// <summary>
		/// Gets the default <see cref="Plot.Renderers"/> collection.
		/// </summary>
		public PlotRendererCollection DefaultPlotRenderers { get; }

		private void OnDefaultPlotRenderersCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			// Runs after the change has finished and copies the whole collection again, so a
			// change of any kind leaves the internal graph's renderers identical to this one.
			e.AddChangeCompleteCallback(
				() => InternalGraph?.DefaultPlotRenderers.ReplaceAll(DefaultPlotRenderers));
		}

		#endregion DefaultPlotRenderers Property

		#region GraphAdapter Property

		/// <summary>
		/// Identifies the <see cref="GraphAdapter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GraphAdapterProperty =
			DependencyProperty.Register(
				"GraphAdapter",
				typeof(ThumbnailGraphAdapter),
				typeof(GraphThumbnail),
				new PropertyMetadata(null, GraphAdapterChangedShim));

		/// <summary>
		/// The Graph adapter.
		/// </summary>
		public ThumbnailGraphAdapter GraphAdapter
		{
			get { return (ThumbnailGraphAdapter)GetValue(GraphAdapterProperty); }
			set { SetValue(GraphAdapterProperty, value); }
		}

		private static void GraphAdapterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GraphThumbnail)d).OnGraphAdapterChanged(
				(ThumbnailGraphAdapter)e.OldValue,
				(ThumbnailGraphAdapter)e.NewValue);
		}

		/// <summary>
		/// Copies the adapter's content into the internal graph, or clears it when the adapter is
		/// null, and does nothing until the template graph exists. Children are taken from the
		/// GraphAdapter property, not from the parameter.
		/// </summary>
		private void InitializeGraphAndAdapterSynchronization(ThumbnailGraphAdapter adapter)
		{
			if (InternalGraph == null)
			{
				return;
			}

			// By setting SuspendObservedDataProcessing, we ensure that the InternalGraph's axes
			//   will be initialized with a range that is invalidated, causing recalc on the InternalGraph.
			InternalGraph.SuspendObservedDataProcessing = true;

			// Collections are filled axes, plots, data, then children, and cleared in the reverse
			// order.
			if (adapter != null)
			{
				InternalGraph.Axes.ReplaceAll(adapter.Axes);
				InternalGraph.Plots.ReplaceAll(adapter.Plots);
				InternalGraph.Data.ReplaceAll(adapter.Data);
				OnAdapterChildrenChanged();
			}
			else
			{
				OnAdapterChildrenChanged();
				InternalGraph.Data.Clear();
				InternalGraph.Plots.Clear();
				InternalGraph.Axes.Clear();
			}
		}

		/// <summary>
		/// Adapter children sit at the front of the internal graph's Children, ahead of the
		/// template's own. Example: with 2 template children and an adapter holding 3 children of
		/// which one is PlaceholderChild, the first call has count 0 and inserts 2 at index 0,
		/// giving 4. On the next change count is 4 - 2 = 2, so those two are replaced, while the
		/// template children stay at the back.
		/// </summary>
		private void OnAdapterChildrenChanged()
		{
			if (InternalGraph != null)
			{
				var count = InternalGraph.Children.Count - _interalGraphPreExistingChildren;
				// PlaceholderChild is never passed on, and a null adapter yields an empty
				// sequence, so all adapter children are removed.
				var children = GraphAdapter?.Children
					.Where(child => child != ThumbnailGraphAdapter.PlaceholderChild)
					?? Default<object>.EmptyArray;
				InternalGraph.Children.ReplaceRange(0, count, children);
			}
		}

		/// <summary>
		/// Defers the rebuild until the adapter's children collection has finished changing.
		/// </summary>
		private void OnAdapterChildrenChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			e.AddChangeCompleteCallback(OnAdapterChildrenChanged);
		}

		/// <summary>
		/// Mirrors one adapter collection change into the same collection of the internal graph as
		/// a single range replacement at the same index. Example: if the adapter replaces 2 items
		/// at index 1 with 1 new item, the internal graph's items at index 1 and 2 are replaced by
		/// that item. This relies on both collections holding the same items in the same order,
		/// which InitializeGraphAndAdapterSynchronization sets up.
		/// </summary>
		private void OnAdapterCollectionChanging<T>(
			Func<Graph, NotifyingCollection<T>> getCollection,
			NotifyCollectionChangingEventArgs e)
		{
			// The old item count is read from the changing notification, before the callback runs
			// after the change.
			int oldItemCount = e.OldItems.Count;
			e.AddChangeCompleteCallback(() =>
				{
					if (InternalGraph != null)
					{
						getCollection(InternalGraph)
							.ReplaceRange(e.StartingIndex, oldItemCount, e.NewItems.Cast<T>());
					}
				});
		}

		#endregion GraphAdapter Property

		#region ViewportActualHorizontalRange Property

		/// <summary>
		/// Set from the template in OnApplyTemplate. It is null when the template has no
		/// PART_Viewport.
		/// </summary>
		private RangeCursor Viewport { get; set; }

		private IRange ViewportActualHorizontalRange
		{
			get { return (IRange)GetValue(ViewportActualHorizontalRangeProperty); }
			set { SetValue(ViewportActualHorizontalRangeProperty, value); }
		}

		/// <summary>
		/// Bound to the viewport's ActualHorizontalRange in InitializeViewport. Its change callback
		/// is what turns viewport dragging into a new adapter range.
		/// </summary>
		private static readonly DependencyProperty ViewportActualHorizontalRangeProperty =
			DependencyProperty.Register(
				"ViewportActualHorizontalRange",
				typeof(IRange),
				typeof(GraphThumbnail),
				new PropertyMetadata(null, ViewportActualHorizontalRangeChangedShim));

		private static void ViewportActualHorizontalRangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GraphThumbnail)d).OnViewportActualHorizontalRangeChanged();
		}

		/// <summary>
		/// Lets handlers veto or adjust a viewport move in screen units, then converts the outcome
		/// back to data values. Example: old data range [0, 10] maps to [0, 100] and new [2, 12]
		/// maps to [20, 120]. If a handler sets NewValue to [20, 100], the minimum keeps the
		/// original data value 2 and the maximum becomes the inverse map of 100.
		/// </summary>
		private void OnViewportActualHorizontalRangeChanged()
		{
			// Returns early while this method is writing to the adapter, or while the viewport,
			// its range or its axis is not yet available.
			if (_horizontalViewportRangeChanging.IsSet || Viewport == null ||
				Viewport.ActualHorizontalRange == null || Viewport.ActualHorizontalAxis == null)
			{
				return;
			}

			var dataMapper = Viewport.ActualHorizontalAxis.GetDataMapper(Viewport.GraphParent);
			var viewportDataRange = Viewport.ActualHorizontalRange;
			// On the first call there is no previous range, so the current range is used and the
			// old and new screen ranges match.
			_oldViewportDataRange = _oldViewportDataRange ?? viewportDataRange;
			Range<double> oldScreenRange;
			Range<double> newScreenRange;
			try
			{
				// A range whose values the axis's mapper cannot take is caught below. The stored
				// range is dropped and no event is raised.
				oldScreenRange = new Range<double>(
					dataMapper.UnsafeMap(_oldViewportDataRange.GetMinimum()),
					dataMapper.UnsafeMap(_oldViewportDataRange.GetMaximum()));
				newScreenRange = new Range<double>(
					dataMapper.UnsafeMap(viewportDataRange.GetMinimum()),
					dataMapper.UnsafeMap(viewportDataRange.GetMaximum()));
			}
			catch (InvalidCastException)
			{
				// This error is being swallowed.
				_oldViewportDataRange = null;
				return;
			}

			var e = new ValueChangingEventArgs<Range<double>>(oldScreenRange, newScreenRange);
			OnViewportRelativeHorizontalRangeChanging(e);

			IRange newViewportDataRange = _oldViewportDataRange;
			// A cancelled request or an empty replacement range keeps the previous data range,
			// which snaps the adapter back to where it was.
			if (!e.Cancel && !e.NewValue.IsEmpty)
			{
				// An endpoint the handler left exactly as mapped keeps its original data value
				// instead of going through the inverse map.
				var newMinimum = MathUtility.IsExactly(e.NewValue.Minimum, newScreenRange.Minimum) ?
					viewportDataRange.GetMinimum() :
					dataMapper.UnsafeInverseMap(e.NewValue.Minimum);
				var newMaximum = MathUtility.IsExactly(e.NewValue.Maximum, newScreenRange.Maximum) ?
					viewportDataRange.GetMaximum() :
					dataMapper.UnsafeInverseMap(e.NewValue.Maximum);

				// If either endpoint cannot be inverse-mapped, the previous range is kept.
				if (newMinimum != null && newMaximum != null)
				{
					newViewportDataRange = Range.Create(newMinimum, newMaximum);
				}
			}

			// While the flag is set, any range-change notification raised by these writes returns
			// at the IsSet check. The range is cleared and then set, so the adapter receives both
			// assignments.
			using (_horizontalViewportRangeChanging.SetFlag())
			{
				if (GraphAdapter != null)
				{
					GraphAdapter.HorizontalRange = null;
					GraphAdapter.HorizontalRange = newViewportDataRange;
				}

				_oldViewportDataRange = newViewportDataRange;
			}
		}

		/// <summary>
		/// Occurs when the horizontal range of the viewport is requested to change.
		/// </summary>
		public event EventHandler<ValueChangingEventArgs<Range<double>>> ViewportRelativeHorizontalRangeChanging;

		/// <summary>
		/// Raises the <see cref="ViewportRelativeHorizontalRangeChanging"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnViewportRelativeHorizontalRangeChanging(ValueChangingEventArgs<Range<double>> e)
		{
			DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
			// Handlers may set Cancel or replace NewValue, and
			// OnViewportActualHorizontalRangeChanged reads both after this returns.
			ViewportRelativeHorizontalRangeChanging?.Invoke(this, e);
		}

		#endregion ViewportActualHorizontalRange Property

		#region InteractionMode Property

		/// <summary>
		/// Identifies the <see cref="InteractionMode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty InteractionModeProperty =
			DependencyProperty.Register(
				"InteractionMode",
				typeof(CursorInteractionModes),
				typeof(GraphThumbnail),
				new PropertyMetadata(CursorInteractionModes.Mouse),
				DependencyPropertyCallbacks.IsValidEnum<CursorInteractionModes>);

		/// <summary>
		/// Gets or sets how the user interacts with the axis-cursor when using user interface.
		/// </summary>
		public CursorInteractionModes InteractionMode
		{
			// Values outside CursorInteractionModes are rejected by the validation callback given
			// at registration.
			get { return (CursorInteractionModes)GetValue(InteractionModeProperty); }
			set { SetValue(InteractionModeProperty, value); }
		}

		#endregion InteractionMode Property

		#region MouseInteractionAreas Property

		/// <summary>
		/// Identifies the <see cref="MouseInteractionAreas"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty MouseInteractionAreasProperty =
			DependencyProperty.Register(nameof(MouseInteractionAreas),
				typeof(RangeCursorMouseInteractionAreas),
				typeof(GraphThumbnail),
				new PropertyMetadata(RangeCursorMouseInteractionAreas.All),
				DependencyPropertyCallbacks.IsValidEnum<RangeCursorMouseInteractionAreas>);

		/// <summary>
		/// Gets or sets which regions of the graph can be interacted with using the mouse to
		/// change the state of the <see cref="RangeCursor"/>.
		/// </summary>
		public RangeCursorMouseInteractionAreas MouseInteractionAreas
		{
			// Defaults to All and, like InteractionMode, is checked against its enum on set.
			get { return (RangeCursorMouseInteractionAreas)GetValue(MouseInteractionAreasProperty); }
			set { SetValue(MouseInteractionAreasProperty, value); }
		}

		#endregion MouseInteractionAreas Property

		#region EdgeTemplate Property

		/// <summary>
		/// Identifies the <see cref="EdgeTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty EdgeTemplateProperty =
			DependencyProperty.Register(
				nameof(EdgeTemplate),
				typeof(DataTemplate),
				typeof(GraphThumbnail),
				new PropertyMetadata(null));

		/// <summary>
		/// Gets or sets a <see cref="DataTemplate"/> that is applied to the edges of the <see cref="GraphThumbnail.Viewport"/>.
		/// </summary>
		public DataTemplate EdgeTemplate
		{
			// Null by default, and the template decides where it is used.
			get { return (DataTemplate)GetValue(EdgeTemplateProperty); }
			set { SetValue(EdgeTemplateProperty, value); }
		}

		#endregion EdgeTemplate Property

		#region ViewportFill Property

		/// <summary>
		/// Identifies the <see cref="ViewportFill"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ViewportFillProperty =
			DependencyProperty.Register(
				"ViewportFill",
				typeof(Brush),
				typeof(GraphThumbnail),
				new PropertyMetadata(Brushes.Transparent));

		/// <summary>
		/// Gets or sets a <see cref="Brush"/> that fills the ViewportRange area.
		/// </summary>
		public Brush ViewportFill
		{
			// Transparent by default, so the plot shows through the viewport unchanged.
			get { return (Brush)GetValue(ViewportFillProperty); }
			set { SetValue(ViewportFillProperty, value); }
		}

		#endregion ViewportFill Property

		#region NonViewportFill Property

		/// <summary>
		/// Identifies the <see cref="NonViewportFill"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty NonViewportFillProperty =
			DependencyProperty.Register(
				"NonViewportFill",
				typeof(Brush),
				typeof(GraphThumbnail),
				new PropertyMetadata(new SolidColorBrush { Color = new Color { A = 64 } }));

		/// <summary>
		/// Gets or sets a <see cref="Brush"/> that fills the non-viewport area.
		/// </summary>
		public Brush NonViewportFill
		{
			// The default brush is black with alpha 64 of 255, a light shade over the area outside
			// the viewport.
			get { return (Brush)GetValue(NonViewportFillProperty); }
			set { SetValue(NonViewportFillProperty, value); }
		}

		#endregion NonViewportFill Property

		#region ActualRenderMode Property

		/// <summary>Identifies the <see cref="ActualRenderMode"/> dependency property.</summary>
		/// <value>The identifier for the <see cref="ActualRenderMode"/> dependency property.</value>
		public static readonly DependencyProperty ActualRenderModeProperty;
		/// <summary>
		/// Only this class can set ActualRenderMode, which it does by copying
		/// InternalGraphActualRenderMode.
		/// </summary>
		private static readonly DependencyPropertyKey ActualRenderModePropertyKey =
			DependencyProperty.RegisterReadOnly(
				nameof(ActualRenderMode),
				typeof(RenderMode),
				typeof(GraphThumbnail),
				new PropertyMetadata(RenderMode.Auto));

		/// <summary>
		/// Gets the render mode that this <see cref="GraphThumbnail"/> is currently using for rendering.
		/// </summary>
		/// <value>The effective render mode that this thumbnail is using.</value>
		/// <returns>A <see cref="RenderMode"/> instance.</returns>
		public RenderMode ActualRenderMode
		{
			get { return (RenderMode)GetValue(ActualRenderModeProperty); }
			private set { SetValue(ActualRenderModePropertyKey, value); }
		}

		/// <summary>
		/// Bound to the internal graph's ActualRenderMode in InitializeInternalGraph. Its callback
		/// forwards each change to the public read-only ActualRenderMode.
		/// </summary>
		private static readonly DependencyProperty InternalGraphActualRenderModeProperty =
			DependencyProperty.Register(
				nameof(InternalGraphActualRenderMode),
				typeof(RenderMode),
				typeof(GraphThumbnail),
				new PropertyMetadata(RenderMode.Vector, InternalGraphActualRenderModeChangedShim));

		private RenderMode InternalGraphActualRenderMode
		{
			get { return (RenderMode)GetValue(InternalGraphActualRenderModeProperty); }
			set { SetValue(InternalGraphActualRenderModeProperty, value); }
		}

		private static void InternalGraphActualRenderModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((GraphThumbnail)d).OnInternalGraphActualRenderModeChanged();
		}

		private void OnInternalGraphActualRenderModeChanged()
		{
			ActualRenderMode = InternalGraphActualRenderMode;
		}

		#endregion

		#region InternalGraph Template Part

		private const string InternalGraphName = "PART_InternalGraph";

		private Graph _privateBackingFieldForProperty_InternalGraph;

		/// <summary>
		/// Static because it only changes the scales it is given. It hides them once the collection
		/// change has completed.
		/// </summary>
		private static void OnInternalGraphAllScalesChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			e.AddChangeCompleteCallback(
				() => HideInternalGraphScaleVisuals(e.NewItems.Cast<IScaleObserver>()));
		}

		/// <summary>
		/// Each item is cast to IScale, so an observer that is not an IScale throws
		/// InvalidCastException. Cartesian axes also lose their major grid lines.
		/// </summary>
		private static void HideInternalGraphScaleVisuals(IEnumerable<IScaleObserver> newItems)
		{
			foreach (var newItem in newItems)
			{
				var scale = (IScale)newItem;
				scale.Visibility = Visibility.Collapsed;

				if (scale.TryUnwrapTo(out ICartesianAxis axis))
				{
					axis.MajorGridLines = null;
				}
			}
		}

		/// <summary>
		/// The setter writes the field directly and skips InitializeInternalGraph, so no adapter
		/// content, renderers, scale hiding or render-mode binding are set up.
		/// </summary>
		internal Graph InternalGraphForTesting
		{
			get { return InternalGraph; }
			set { _privateBackingFieldForProperty_InternalGraph = value; }
		}

		private Graph InternalGraph
		{
			get { return _privateBackingFieldForProperty_InternalGraph; }
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeInternalGraph(Graph oldInternalGraph, Graph newInternalGraph)
		{
			// Detaching from the old graph clears its renderers and stops scale hiding. Its
			// adapter axes, plots, data and children are not removed here.
			if (oldInternalGraph != null)
			{
				_interalGraphPreExistingChildren = 0;
				oldInternalGraph.DefaultPlotRenderers.Clear();
				oldInternalGraph.AllScales.CollectionChanging -= OnInternalGraphAllScalesChanging;
			}

			if (newInternalGraph != null)
			{
				// Counted before adapter children are inserted. Counting afterwards would make
				// those children look like template children, and they would never be replaced.
				_interalGraphPreExistingChildren = InternalGraph.Children.Count;
				newInternalGraph.DefaultPlotRenderers.ReplaceAll(DefaultPlotRenderers);
				InitializeGraphAndAdapterSynchronization(GraphAdapter);
				newInternalGraph.AllScales.CollectionChanging += OnInternalGraphAllScalesChanging;
				// Scales the graph already has are hidden here. Later ones are hidden through the
				// AllScales handler subscribed just above.
				HideInternalGraphScaleVisuals(newInternalGraph.AllScales);

				SetBinding(
					 InternalGraphActualRenderModeProperty,
					 Create.Binding(newInternalGraph, LayeredGraph.ActualRenderModeProperty));
			}
		}

		#endregion InternalGraph Template Part

		#region Viewport Template Part

		private const string ViewportName = "PART_Viewport";

		internal RangeCursor ViewportForTesting
		{
			get { return Viewport; }
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeViewport(RangeCursor oldViewport, RangeCursor newViewport)
		{
			if (newViewport != null)
			{
				// Only a new viewport gets a binding. From then on its range changes reach
				// OnViewportActualHorizontalRangeChanged through the private property.
				SetBinding(ViewportActualHorizontalRangeProperty, Create.Binding(newViewport, RangeCursor.ActualHorizontalRangeProperty));
			}
		}

		#endregion Viewport Template Part

		#region MouseInteractionBlocker Template Part

		private const string MouseInteractionBlockerName = "PART_MouseInteractionBlocker";

		private UIElement _privateBackingFieldForProperty_MouseInteractionBlocker;

		private UIElement MouseInteractionBlocker
		{
			get { return _privateBackingFieldForProperty_MouseInteractionBlocker; }
		}

		/// <summary>
		/// Marking MouseDown handled stops the routed event here, so elements further along its
		/// route get it only if they subscribed with handledEventsToo.
		/// </summary>
		private static void OnMouseInteractionBlockerMouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		internal UIElement MouseInteractionBlockerForTesting
		{
			get { return MouseInteractionBlocker; }
		}

		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
		private void InitializeMouseInteractionBlocker(UIElement oldMouseInteractionBlocker, UIElement newMouseInteractionBlocker)
		{
			// The handler is static, so detaching the old blocker and attaching the new one keeps
			// at most one subscription per element.
			if (oldMouseInteractionBlocker != null)
			{
				oldMouseInteractionBlocker.MouseDown -= OnMouseInteractionBlockerMouseDown;
			}

			if (newMouseInteractionBlocker != null)
			{
				newMouseInteractionBlocker.MouseDown += OnMouseInteractionBlockerMouseDown;
			}
		}

		#endregion MouseInteractionBlocker Template Part

		#region AdapterAxesListener Property

		/// <summary>
		/// Each adapter listener is created on first use and then cached. Add and Remove therefore
		/// get the same instance for the old and the new adapter. The setter stores a value only
		/// when it differs from the cached one.
		/// </summary>
		private IWeakEventListener<INotifyCollectionChanging> _privateBackingFieldForProperty_AdapterAxesListener;
		private IWeakEventListener<INotifyCollectionChanging> AdapterAxesListener
		{
			get
			{
				if (_privateBackingFieldForProperty_AdapterAxesListener == null)
				{
					// Mirrors adapter axis changes into the internal graph's Axes.
					AdapterAxesListener = WeakEvent.CreateCollectionChangingListener(
						(o, e) => OnAdapterCollectionChanging<ICartesianAxis>(graph => graph.Axes, e));
				}
				return _privateBackingFieldForProperty_AdapterAxesListener;
			}
			set
			{
				if (!object.Equals(_privateBackingFieldForProperty_AdapterAxesListener, value))
				{
					_ = _privateBackingFieldForProperty_AdapterAxesListener;
					_privateBackingFieldForProperty_AdapterAxesListener = value;
				}
			}
		}

		#endregion AdapterAxesListener Property

		#region AdapterPlotsListener Property

		private IWeakEventListener<INotifyCollectionChanging> _privateBackingFieldForProperty_AdapterPlotsListener;
		private IWeakEventListener<INotifyCollectionChanging> AdapterPlotsListener
		{
			get
			{
				if (_privateBackingFieldForProperty_AdapterPlotsListener == null)
				{
					// Mirrors adapter plot changes into the internal graph's Plots.
					AdapterPlotsListener = WeakEvent.CreateCollectionChangingListener(
						(o, e) => OnAdapterCollectionChanging<Plot>(graph => graph.Plots, e));
				}
				return _privateBackingFieldForProperty_AdapterPlotsListener;
			}
			set
			{
				if (!object.Equals(_privateBackingFieldForProperty_AdapterPlotsListener, value))
				{
					_ = _privateBackingFieldForProperty_AdapterPlotsListener;
					_privateBackingFieldForProperty_AdapterPlotsListener = value;
				}
			}
		}

		#endregion AdapterPlotsListener Property

		#region AdapterDataListener Property

		private IWeakEventListener<INotifyCollectionChanging> _privateBackingFieldForProperty_AdapterDataListener;
		private IWeakEventListener<INotifyCollectionChanging> AdapterDataListener
		{
			get
			{
				if (_privateBackingFieldForProperty_AdapterDataListener == null)
				{
					// Mirrors adapter data changes into the internal graph's Data.
					AdapterDataListener = WeakEvent.CreateCollectionChangingListener(
						(o, e) => OnAdapterCollectionChanging<object>(graph => graph.Data, e));
				}
				return _privateBackingFieldForProperty_AdapterDataListener;
			}
			set
			{
				if (!object.Equals(_privateBackingFieldForProperty_AdapterDataListener, value))
				{
					_ = _privateBackingFieldForProperty_AdapterDataListener;
					_privateBackingFieldForProperty_AdapterDataListener = value;
				}
			}
		}

		#endregion AdapterDataListener Property

		#region AdapterChildrenListener Property

		private IWeakEventListener<INotifyCollectionChanging> _privateBackingFieldForProperty_AdapterChildrenListener;
		private IWeakEventListener<INotifyCollectionChanging> AdapterChildrenListener
		{
			get
			{
				if (_privateBackingFieldForProperty_AdapterChildrenListener == null)
				{
					// Children are rebuilt as a whole, not replaced by range, because
					// PlaceholderChild is filtered out and indexes would not line up.
					AdapterChildrenListener = WeakEvent.CreateCollectionChangingListener(OnAdapterChildrenChanging);
				}
				return _privateBackingFieldForProperty_AdapterChildrenListener;
			}
			set
			{
				if (!object.Equals(_privateBackingFieldForProperty_AdapterChildrenListener, value))
				{
					_ = _privateBackingFieldForProperty_AdapterChildrenListener;
					_privateBackingFieldForProperty_AdapterChildrenListener = value;
				}
			}
		}

		#endregion AdapterChildrenListener Property

		/// <summary>
		/// Runs after the new value is already stored in GraphAdapter. For the old adapter,
		/// listeners are removed before the internal graph is cleared, and Uninitialize comes last.
		/// For the new adapter, Initialize comes first and the full copy is made before listeners
		/// are added, so only later changes are mirrored incrementally.
		/// </summary>
		private void OnGraphAdapterChanged(ThumbnailGraphAdapter oldAdapter, ThumbnailGraphAdapter newAdapter)
		{
			if (oldAdapter == newAdapter)
			{
				return;
			}

			if (oldAdapter != null)
			{
				AdapterAxesListener.Remove(oldAdapter.Axes);
				AdapterPlotsListener.Remove(oldAdapter.Plots);
				AdapterDataListener.Remove(oldAdapter.Data);
				AdapterChildrenListener.Remove(oldAdapter.Children);
				InitializeGraphAndAdapterSynchronization(null);
				oldAdapter.DataProcessed -= OnBaseGraphDataProcessed;
				oldAdapter.Uninitialize();
			}

			if (newAdapter != null)
			{
				newAdapter.Initialize();
				newAdapter.DataProcessed += OnBaseGraphDataProcessed;
				InitializeGraphAndAdapterSynchronization(newAdapter);
				AdapterAxesListener.Add(newAdapter.Axes);
				AdapterPlotsListener.Add(newAdapter.Plots);
				AdapterDataListener.Add(newAdapter.Data);
				AdapterChildrenListener.Add(newAdapter.Children);
			}
		}

		/// <summary>
		/// InitializeGraphAndAdapterSynchronization suspends the internal graph's own observed-data
		/// processing, so this handler makes the graph process its data each time the adapter
		/// raises DataProcessed.
		/// </summary>
		private void OnBaseGraphDataProcessed(object sender, DataProcessedEventArgs dataProcessedEventArgs)
		{
			InternalGraph?.ProcessObservedDataImmediately();
		}
	}
}
