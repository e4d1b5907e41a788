using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Logging;
using NationalInstruments.Restricted;
#if !NETFX_CORE
using System.Diagnostics.CodeAnalysis;
#endif

namespace NationalInstruments.Controls.Internal
{
	internal class GraphScrollBarAdapter : IGraphScrollBar
	{
		private const double ShowThumb = 1;
		private const double HideThumb = -1;
		private readonly ScrollBar _bar;

		public GraphScrollBarAdapter(ScrollBar bar, Orientation orientation)
		{
			_bar = bar;
			Orientation = orientation;

			IsThumbVisible = false;
		}

		public UIElement Bar
		{
			get { return _bar; }
		}

		public Orientation Orientation { get; private set; }

		public double Value
		{
			get { return _bar.Value; }
			set { _bar.Value = value; }
		}

		public double ViewportSize
		{
			get { return _bar.ViewportSize; }
			set { _bar.ViewportSize = value; }
		}

		public double LargeChange
		{
			get { return _bar.LargeChange; }
			set { _bar.LargeChange = value; }
		}

		public double SmallChange
		{
			get { return _bar.SmallChange; }
			set { _bar.SmallChange = value; }
		}

		public bool IsBarVisible
		{
			get { return _bar.Visibility == Visibility.Visible; }
			set { _bar.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
		}

		public bool IsThumbVisible
		{
			get
			{
				return MathUtility.IsExactly(_bar.Maximum, ShowThumb);
			}

			set
			{
				_bar.Maximum = value ? ShowThumb : HideThumb;
			}
		}

		public object Tag
		{
			get { return _bar.Tag; }
			set { _bar.Tag = value; }
		}

		public FlowDirection FlowDirection
		{
			get { return _bar.FlowDirection; }
			set { _bar.FlowDirection = value; }
		}
	}

	internal sealed class GraphScrollBarHelper
	{
		private readonly IGraphScrollBarInteractorTarget _graph;
		private readonly DataProcessorBase _dataProcessor;
		private GraphScrollBarInteractor[] _scrollBarInteractors;
		private RelativePanel _root;

		public GraphScrollBarHelper(
			IGraphScrollBarInteractorTarget graph,
			DataProcessorBase dataProcessor)
		{
			_graph = graph;
			_dataProcessor = dataProcessor;
		}

		public RelativePanel Root
		{
			get { return _root; }
			set
			{
				if (!ReferenceEquals(_root, value))
				{
					_root = value;
					_scrollBarInteractors = null;
					InitializeScrollBars();
				}
			}
		}

		public void UpdateScrollBars(Orientation? orientation = null)
		{
			if (_scrollBarInteractors == null)
			{
				return;
			}

			int startIndex = Array.IndexOf(
				QueryableGraphHelper.CoordinateDimensions,
				orientation ?? QueryableGraphHelper.CoordinateDimensions[0]);

			for (int i = startIndex; i < _scrollBarInteractors.Length; i++)
			{
				var interactor = _scrollBarInteractors[i];
				if (interactor.IsVisible)
				{
					var dataRange = GetMappedDataRange(i);
					interactor.UpdateScrollBar(dataRange);
				}

				if (orientation != null)
				{
					break;
				}
			}
		}

		public void AddBar(IGraphScrollBar bar, Orientation orientation, RelativePosition position)
		{
			if (_root == null)
			{
				return;
			}

			UIElement element = bar.Bar;

			bool isVisible = bar.IsBarVisible;
			if (!isVisible)
			{
				return;
			}

			if (!_root.Children.Contains(element))
			{
				var edge = orientation.IsHorizontal().ToEdge(position == RelativePosition.Near);
				RelativeCartesianHostPanel.SetEdge(element, edge);

				_root.Children.Insert(0, element);
			}
		}

		public void RemoveBar(IGraphScrollBar bar)
		{
			if (_root != null)
			{
				_root.Children.Remove(bar.Bar);
			}
		}

		public void OnHorizontalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
		{
			InitializeScrollBars();
			_scrollBarInteractors.IfNotNull(i => i[0].ScrollBarVisibilityChanged(oldValue, newValue));
		}

		public void OnVerticalScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
		{
			InitializeScrollBars();
			_scrollBarInteractors.IfNotNull(i => i[(int)Orientation.Vertical].ScrollBarVisibilityChanged(oldValue, newValue));
		}

		public void OnHorizontalScrollBarPositionChanged()
		{
			_scrollBarInteractors.IfNotNull(i => i[0].ScrollBarPositionChanged(_graph.HorizontalScrollBarPosition));
		}

		public void OnVerticalScrollBarPositionChanged()
		{
			_scrollBarInteractors.IfNotNull(i => i[(int)Orientation.Vertical].ScrollBarPositionChanged(_graph.VerticalScrollBarPosition));
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "These listeners won't keep anything alive that wouldn't be alive in the first place.")]
		private void InitializeScrollBars()
		{
			if (_scrollBarInteractors != null ||
				_root == null ||
				(_graph.HorizontalScrollBarVisibility == GraphScrollBarVisibility.Never &&
				_graph.VerticalScrollBarVisibility == GraphScrollBarVisibility.Never))
			{
				return;
			}

			var styleBinding = Create.Binding(
				_graph,
				_graph.ScrollBarStyleProperty);

			_scrollBarInteractors = new GraphScrollBarInteractor[2];
			for (int i = 0; i < _scrollBarInteractors.Length; i++)
			{
				var fullBarDimension = QueryableGraphHelper.CoordinateDimensions[i];
				ScrollBar scrollBar = new ScrollBar();
				scrollBar.Orientation = Orientation.Horizontal;

				var interactor = new GraphScrollBarInteractor(_graph, new GraphScrollBarAdapter(scrollBar, fullBarDimension));
				_scrollBarInteractors[i] = interactor;

				scrollBar.SetBinding(FrameworkElement.StyleProperty, styleBinding);
				RelativePanel.SetRelativeWidth(scrollBar, 1.0);

				RelativePanel.SetRelativeOrientation(scrollBar, fullBarDimension == Orientation.Horizontal ? RelativeOrientation.None : RelativeOrientation.Perpendicular);
				scrollBar.Scroll += (o, ev) => interactor.ReceiveScrollEvent(ev.ScrollEventType, ev.NewValue);
			}

			UpdateScrollBars();
		}

		private Range<double> GetMappedDataRange(int dimension)
		{
			double minimum = double.MaxValue;
			double maximum = double.MinValue;

			foreach (var plot in _graph.AllPlots)
			{
				using (var bufferCollection = _dataProcessor.GetRawData(plot.Index))
				{
					if (bufferCollection.Count <= dimension)
					{
						continue;
					}

					var buffer = bufferCollection[dimension];
					if (buffer.Size == 0)
					{
						continue;
					}

					Range<double> dataRange;

					var dataType = buffer.DataType;
					var axisOrientation = QueryableGraphHelper.CoordinateDimensions[dimension];
					var mapper = _graph.GetAxis(plot, axisOrientation).GetDataMapper(_graph);

					var digitalMapper = mapper as DigitalSampleMapper;
					if (digitalMapper != null)
					{
						dataRange = digitalMapper.GetRelativeDataRange();
					}
					else
					{
						Pair<double, double> facters = plot.TryUnwrapTo<IRenderablePlot>(out Primitives.IRenderablePlot renderablePlot) ?
							renderablePlot.ActualRenderer.GetRendererAdjustMargin(axisOrientation.IsHorizontal()) :
							default(Pair<double, double>);

						dataRange = _getMappedDataRangeCoreMaker.Make(dataType)(buffer, mapper, facters.Item1, facters.Item2);
					}

					MathUtility.UseIfSmaller(dataRange.Minimum, ref minimum);
					MathUtility.UseIfLarger(dataRange.Maximum, ref maximum);
				}
			}

			if (minimum > maximum)
			{
				return default(Range<double>);
			}

			return new Range<double>(minimum, maximum);
		}

		private static readonly IGenericMaker<Func<IBuffer, IDataMapper, double, double, Range<double>>> _getMappedDataRangeCoreMaker
			= GenericMemberUtility.CreateMethodMaker<IBuffer, IDataMapper, double, double, Range<double>>(
				() => GetMappedDataRangeCore<double>(null, null, 0, 0)
			);

		[SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
		private static Range<double> GetMappedDataRangeCore<TData>(Buffer<TData> buffer, IDataMapper<TData> mapper, double minimumMargin, double maximumMargin)
		{
			// Get the extreme samples in data space
			var trait = TraitQueryOptions.CreateTrait<ExtremeSamplesTrait>();
			var extremeSamplesTrait = buffer.Traits.GetTraits(trait).Cast<ExtremeSamplesTrait>().First();
			int minimumIndex = extremeSamplesTrait.MinimumIndexSet.Scope.StartIndex.AssertValue();
			int maximumIndex = extremeSamplesTrait.MaximumIndexSet.Scope.StartIndex.AssertValue();

			using (var samples = buffer.Slice(minimumIndex, 1))
			using (var lastSamples = buffer.Slice(maximumIndex, 1))
			using (var interestingSamples = BufferPool.Join(new[] { samples, lastSamples }, buffer.Unit))
			using (var mapped = mapper.Map(interestingSamples))
			{
				// Map the extreme samples to axis space
				double minimum = mapped[0];
				double maximum = mapped[1];
				double marginDirection = maximum < minimum ? -2 : 2;
				var relativePixelSizes = mapped.Traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault().GetValueOrDefault(GetRelativeIntervals);

				minimum -= marginDirection * minimumMargin * relativePixelSizes.Item1;
				maximum += marginDirection * maximumMargin * relativePixelSizes.Item2;

				if (maximum < minimum)
				{
					Pair.Swap(ref minimum, ref maximum);
				}

				return new Range<double>(minimum, maximum);
			}
		}

		private static Pair<double, double> GetRelativeIntervals(RelativeIntervalTrait relativeIntervalTrait)
		{
			return Create.Pair(
				GetRelativeInterval(relativeIntervalTrait, true),
				GetRelativeInterval(relativeIntervalTrait, false));
		}

		private static double GetRelativeInterval(RelativeIntervalTrait relativeIntervalTrait, bool minimum)
		{
			double epsilon = minimum ? MathUtility.VisibleRelativeRange.Minimum : MathUtility.VisibleRelativeRange.Maximum;
			RelativeInterval relativeInterval = relativeIntervalTrait.GetRelativeInterval(epsilon);
			return minimum ? relativeInterval.LowerInterval : relativeInterval.UpperInterval;
		}
	}

	internal class GraphScrollBarInteractor
	{
		private const double SmallDelta = .2;
		private readonly IGraphScrollBarInteractorTarget _target;
		private readonly IGraphScrollBar _bar;
		private double _oldScrollValue;
		private double? _scrollStart;
		private static readonly Range<double> _thumbRange = new Range<double>(.00001, .99999);

		public GraphScrollBarInteractor(IGraphScrollBarInteractorTarget target, IGraphScrollBar bar)
		{
			_target = target;
			_bar = bar;

			_bar.IsBarVisible = BarVisibility == GraphScrollBarVisibility.Visible;
			this.SetScrollBarPosition(this.BarPosition);
		}

		public bool IsVisible
		{
			get { return this.BarVisibility != GraphScrollBarVisibility.Never; }
		}

		public void ReceiveScrollEvent(ScrollEventType eventType, double newValue)
		{
			double changeFactor;
			switch (eventType)
			{
				case ScrollEventType.ThumbTrack:
					if (_scrollStart == null)
					{
						_scrollStart = _oldScrollValue;
					}
					return;

				case ScrollEventType.EndScroll:
					if (_scrollStart != null)
					{
						changeFactor = (newValue - _scrollStart.Value) / _bar.ViewportSize;
						Pan(changeFactor);
						_scrollStart = null;
					}

					return;

				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
					break;
				default:
					return;
			}

			if ((eventType == ScrollEventType.SmallIncrement) && (_oldScrollValue >= _thumbRange.Maximum))
			{
				changeFactor = SmallDelta;
			}
			else if ((eventType == ScrollEventType.SmallDecrement) && (_oldScrollValue <= _thumbRange.Minimum))
			{
				changeFactor = -SmallDelta;
			}
			else
			{
				changeFactor = (newValue - _oldScrollValue) / _bar.ViewportSize;
			}
			Pan(changeFactor);
		}

		public void UpdateScrollBar(Range<double> dataRange)
		{
			// If the plot(s) only uses a fixed range, use that. Otherwise, scale the data range to 2n+1 of its current scale,
			// where n is the number of data points that would pass left of the axis to get from the minimum data value to 0, or the
			// maximum data value to 1. This way you can always see the minimum and maximum data points, even if the user can't scroll
			// the axis that far.
			double minimum = Math.Min(dataRange.Minimum, 0);
			double maximum = Math.Max(dataRange.Maximum, 1) - minimum;

			// Adjusting the background to have a transparent thumb doesn't seem to work,
			// so instead we set the maximum so that the thumb always fills the whole bar at full opacity.
			if (MathUtility.IsExactly(maximum, 1.0))
			{
				_bar.IsThumbVisible = false;
				var oldVisiblility = _bar.IsBarVisible;
				_bar.IsBarVisible = BarVisibility == GraphScrollBarVisibility.Visible;

				if (!_bar.IsBarVisible && oldVisiblility)
				{
					_target.RemoveBar(_bar, _bar.Orientation, BarPosition);
				}
			}
			else
			{
				_bar.IsThumbVisible = true;
				var oldVisiblility = _bar.IsBarVisible;
				_bar.IsBarVisible = BarVisibility != GraphScrollBarVisibility.Never;
				if (_bar.IsBarVisible && !oldVisiblility)
				{
					_target.AddBar(_bar, _bar.Orientation, BarPosition);
				}

				double viewportSize = 1.0 / (maximum - 1);
				_bar.ViewportSize = viewportSize;
				_bar.LargeChange = viewportSize;
				_bar.SmallChange = viewportSize * SmallDelta;

				if (_scrollStart == null)
				{
					double newValue = _thumbRange.Clip((0 - minimum) / (maximum - 1));
					if (!this.IsHorizontal)
					{
						// This is a vertical scroll bar.
						newValue = 1 - newValue;
					}

					_oldScrollValue = newValue;
					_bar.Value = newValue;
				}
			}
		}

		public void ScrollBarVisibilityChanged(GraphScrollBarVisibility oldValue, GraphScrollBarVisibility newValue)
		{
			_bar.IsBarVisible = newValue == GraphScrollBarVisibility.Visible || (newValue == GraphScrollBarVisibility.Auto && _bar.IsThumbVisible);
			bool oldVisiblility = oldValue == GraphScrollBarVisibility.Visible || (oldValue == GraphScrollBarVisibility.Auto && _bar.IsThumbVisible);

			if (_bar.IsBarVisible && !oldVisiblility)
			{
				_target.AddBar(_bar, _bar.Orientation, BarPosition);
			}
			else if (!_bar.IsBarVisible && oldVisiblility)
			{
				_target.RemoveBar(_bar, _bar.Orientation, BarPosition);
			}
		}

		public void ScrollBarPositionChanged(RelativePosition newValue)
		{
			// Pull the scroll bar from the old side to the new side.
			var existingBarPosition = newValue == RelativePosition.Near ? RelativePosition.Far : RelativePosition.Near;
			_target.RemoveBar(_bar, _bar.Orientation, existingBarPosition);
			this.SetScrollBarPosition(newValue);
		}

		private bool IsHorizontal
		{
			get { return _bar.Orientation.IsHorizontal(); }
		}

		private RelativePosition BarPosition
		{
			get { return this.IsHorizontal ? _target.HorizontalScrollBarPosition : _target.VerticalScrollBarPosition; }
		}

		private GraphScrollBarVisibility BarVisibility
		{
			get { return this.IsHorizontal ? _target.HorizontalScrollBarVisibility : _target.VerticalScrollBarVisibility; }
		}

		private void Pan(double panFactor)
		{
			var panAmount = this.IsHorizontal ? panFactor : -panFactor;
			_target.Pan(_bar.Orientation, panAmount);
		}

		private void SetScrollBarPosition(RelativePosition newValue)
		{
			_target.AddBar(_bar, _bar.Orientation, newValue);

			if (_bar.Orientation == Orientation.Vertical)
			{
				_bar.FlowDirection = newValue == _target.VerticalTargetPosition ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
			}
		}
	}

	internal static class GraphUpdateAction
	{
		public enum Priority
		{
			Invalid = 0,
			ReadjustInvalidatedPlots = 1,
			RedrawInvalidatedPlots = 2,
			ReprocessInvalidatedPlots = 3,
			Refresh = 4,
		}

		public static ScheduledAction<IndexCollection> ForPlots(IDispatchTarget target, string logCategory)
		{
			return new GraphPlotUpdateAction(target, logCategory);
		}

		public static ScheduledAction<IScaleObserver[]> ForScales(IDispatchTarget target)
		{
			return new GraphScaleUpdateAction(target);
		}

		public static void ChangeUpdateAction(this ScheduledAction<IndexCollection> updateAction, Action<IndexCollection> update, Priority priority, string reason)
		{
			var graphUpdateAction = updateAction.AssertType<GraphPlotUpdateAction>();
			using (graphUpdateAction.Reason.SetValue(reason ?? string.Empty))
			{
				graphUpdateAction.ChangeUpdateAction(update, (int)priority);
			}
		}

		public static void Abort(this ScheduledAction<IndexCollection> updateAction, string reason)
		{
			var graphUpdateAction = updateAction.AssertType<GraphPlotUpdateAction>();
			using (graphUpdateAction.Reason.SetValue(reason ?? string.Empty))
			{
				graphUpdateAction.Abort();
			}
		}

		private sealed class GraphPlotUpdateAction : ScheduledAction<IndexCollection>
		{
			private readonly string _logCategory;
			public ScopedVariable<string> Reason { get; } = new ScopedVariable<string>("Graph Plot Refresh Update Reason");

			public GraphPlotUpdateAction(IDispatchTarget target, string logCategory)
				: base(target, DispatcherPriority.Normal)
			{
				_logCategory = logCategory;
			}

			public override string LogCategory
			{
				get { return _logCategory; }
			}

			protected override object DisplayState()
			{
				return Log.Format(State);
			}

			protected override IndexCollection CreateState()
			{
				return new IndexCollection();
			}

			protected override void ClearState(IndexCollection state)
			{
				state.Clear();
			}

			protected override void LogUpdateAction(bool? scheduling)
			{
				var level = ((scheduling == true) ? NILogMessageLevel.Debug : NILogMessageLevel.Trace);
				if (_logCategory == null || !Log.IsLevelEnabled(level))
				{
					return;
				}

				var reason = Reason.Value;

				string messageFormat;
				switch ((GraphUpdateAction.Priority)Priority)
				{
					case GraphUpdateAction.Priority.ReadjustInvalidatedPlots:
						messageFormat = "{0} graph data readjusting for invalidated plots: {1}";
						break;
					case GraphUpdateAction.Priority.RedrawInvalidatedPlots:
						messageFormat = "{0} graph data redrawing for invalidated plots: {1}";
						break;
					case GraphUpdateAction.Priority.ReprocessInvalidatedPlots:
						messageFormat = "{0} graph data reprocessing for invalidated plots: {1}";
						break;
					case GraphUpdateAction.Priority.Refresh:
					default:
						messageFormat = string.IsNullOrEmpty(reason) ? "{0} graph Refresh." : "{0} graph Refresh after {2}.";
						break;
				}

				if (!string.IsNullOrEmpty(reason) && !messageFormat.Contains("{2}"))
				{
					messageFormat = messageFormat + " (after {2})";
				}

				string operation = (scheduling == null) ?
					"Aborting" :
					((scheduling == true) ? "Scheduling" : "Executing");

				Log.Message(level, _logCategory, messageFormat, operation, DisplayState(), reason);
			}
		}

		private sealed class GraphScaleUpdateAction : ScheduledAction<IScaleObserver[]>
		{
			public GraphScaleUpdateAction(IDispatchTarget target)
				: base(target, DispatcherPriority.Normal) { }

			public override string LogCategory { get { return null; } }

			protected override object DisplayState() { return Log.Format(State); }
			protected override IScaleObserver[] CreateState() { return new IScaleObserver[2]; }
			protected override void ClearState(IScaleObserver[] state) { state[0] = state[1] = null; }
			protected override void LogUpdateAction(bool? scheduling) { }
		}
	}
}
