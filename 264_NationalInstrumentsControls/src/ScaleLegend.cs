using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// A control that shows the scale on the given graph.
	/// </summary>
	[TemplatePart(Name = "PART_LockAxis", Type = typeof(ButtonBase))]
    [TemplatePart(Name = "PART_AxisDataGrid", Type = typeof(DataGrid))]
    public class ScaleLegend : Control
    {
        #region Public members

        private ScaleLegendCommand _autoScaleCommand;

        private readonly ReadOnlyNotifyingCollection<IScale> _axes;

        /// <summary>
        /// Identifies the <see cref="AxesSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AxesSourceProperty;

        /// <summary>
        /// Identifies the <see cref="Graph"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphProperty;

        /// <summary>
        /// Identifies the <see cref="ItemBackground"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemBackgroundProperty;

        /// <summary>
        /// Identifies the <see cref="ItemBackgroundSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemBackgroundSourceProperty;

        /// <summary>
        /// Identifies the <see cref="IsLabelHitTestVisible"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsLabelHitTestVisibleProperty;

        private ButtonBase _lockAxis;
        private DataGrid _axisDataGrid;

        /// <summary>
        /// Gets the command to automatically fit the data to the scale range.
        /// </summary>
        /// <value>The command to automatically fit the data to the scale range.</value>
        public ICommand PerformAutoScaleCommand
        {
            // The command is made on first use and then kept, so bindings always get the same
            // instance.
            get
            {
                if (_autoScaleCommand == null)
                {
                    _autoScaleCommand = new ScaleLegendCommand(DoAutoScale, CanDoAutoScale);
                }
                return _autoScaleCommand;
            }
        }

        /// <summary>
        /// Called when <see cref="AxesSource"/> changes.
        /// </summary>
        /// <param name="oldSource">The old source.</param>
        /// <param name="newSource">The new source.</param>
        protected virtual void OnAxesSourceChanged(object oldSource, object newSource)
        {
            _collectionHandler.Unsubscribe();
            _collectionHandler = CollectionHandler.Create(newSource, this);
            _filteredAxes.ReplaceAll(_collectionHandler.GetAxes());
        }

		private readonly NotifyingCollection<IScale> _filteredAxes = new NotifyingCollection<IScale>();
        private CollectionHandler _collectionHandler = CollectionHandler.NullHandler;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScaleLegend"/> class.
        /// </summary>
        public ScaleLegend()
        {
            // Callers get a read-only view of the same list, so they see every change made here.
            _axes = new ReadOnlyNotifyingCollection<IScale>(_filteredAxes);
        }

        /// <summary>
        /// Looks up the template parts after the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A missing part or one of the wrong type leaves the field null.
            _lockAxis = GetTemplateChild("PART_LockAxis") as ButtonBase;
            _axisDataGrid = GetTemplateChild("PART_AxisDataGrid") as DataGrid;
        }

        /// <summary>
        /// Gets the scales shown in the legend.
        /// </summary>
        public ReadOnlyNotifyingCollection<IScale> Axes
        {
            get { return _axes; }
        }

        /// <summary>
        /// Gets or sets the collection of scales to show.
        /// </summary>
        public IEnumerable AxesSource
        {
            get { return (IEnumerable)GetValue(AxesSourceProperty); }
            set { SetValue(AxesSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the graph whose scales are shown.
        /// </summary>
        public IQueryableGraph Graph
        {
            get { return (IQueryableGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        /// <summary>
        /// Called when <see cref="Graph"/> changes.
        /// </summary>
        /// <param name="oldValue">The old graph.</param>
        /// <param name="newValue">The new graph.</param>
        protected virtual void OnGraphChanged(IQueryableGraph oldValue, IQueryableGraph newValue)
        {
            OnGraphChanged();
        }

        /// <summary>
        /// Gets or sets the background brush of the legend items.
        /// </summary>
        public Brush ItemBackground
        {
            get { return (Brush)GetValue(ItemBackgroundProperty); }
            set { SetValue(ItemBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the source of the legend item backgrounds.
        /// </summary>
        public object ItemBackgroundSource
        {
            get { return GetValue(ItemBackgroundSourceProperty); }
            set { SetValue(ItemBackgroundSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the item labels take part in hit testing.
        /// </summary>
        public bool IsLabelHitTestVisible
        {
            get { return (bool)GetValue(IsLabelHitTestVisibleProperty); }
            set { SetValue(IsLabelHitTestVisibleProperty, value); }
        }

        #endregion

        #region Private members

        private ButtonBase LockAxis
        {
            get { return _lockAxis; }
        }

        private DataGrid AxisDataGrid
        {
            get { return _axisDataGrid; }
        }

        private static void AxesSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ScaleLegend)d).OnAxesSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue);
        }

        private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ScaleLegend)d).OnGraphChanged((IQueryableGraph)e.OldValue, (IQueryableGraph)e.NewValue);
        }

        /// <summary>
        /// When Graph becomes null, the old handler is muted but the scales already shown are kept.
        /// Setting a graph replaces whatever an AxesSource put there, and the reverse is also true,
        /// so the last one set wins.
        /// </summary>
        private void OnGraphChanged()
        {
            _collectionHandler.Unsubscribe();
            if (Graph != null)
            {
                _collectionHandler = CollectionHandler.Create(Graph.AllScales, this);
                _filteredAxes.ReplaceAll(_collectionHandler.GetAxes());
            }
        }

        /// <summary>
        /// Brings the shown list in line with the source while touching as little as possible.
        /// Items before the first difference are kept. From the first index where the lists differ,
        /// or where the source runs out, the rest is replaced by the source's tail. Example: shown
        /// [A,B,C], source [A,X] gives a replace at index 1 with [X], so the result is [A,X].
        /// </summary>
        private void SourceCollectionChanged(IList<IScale> sourceAxes)
        {
            for (int i = 0; i < _filteredAxes.Count; i++)
            {
                if (i == sourceAxes.Count || sourceAxes[i] != _filteredAxes[i])
                {
                    _filteredAxes.ReplaceRange(i, _filteredAxes.Count - i, sourceAxes.Skip(i));
                    break;
                }
            }
            // This handles a source that only grew. The loop finds no difference, so anything past
            // the old count is appended. Example: shown [A], source [A,B,C] appends [B,C].
            if (_filteredAxes.Count < sourceAxes.Count)
            {
                _filteredAxes.AddRange(sourceAxes.Skip(_filteredAxes.Count));
            }
        }

        /// <summary>
        /// Fits the data of one scale. The current adjuster is used unless its axis is locked, in
        /// which case the previous adjuster is tried. If that one is locked too, the scale is
        /// fitted without an adjuster. Graphs that are not an IInteractiveGraph are left alone.
        /// </summary>
        private void DoAutoScale(IScale scale)
        {
            var interactiveGraph = Graph as IInteractiveGraph;
            if (interactiveGraph == null)
            {
                return;
            }
            RangeAdjuster adjuster = ScaleLegendCommandHost.GetCurrentAdjuster(scale);
            if (ScaleLegendCommandHost.IsAxisLocked(adjuster))
            {
                adjuster = ScaleLegendCommandHost.GetPreviousAdjuster(scale.AssertType<DependencyObject>());
            }
            if (ScaleLegendCommandHost.IsAxisLocked(adjuster)) // they're all locked, so just fit the scale as it is.
            {
                interactiveGraph.ZoomToFit(scale);
                return;
            }
            interactiveGraph.ZoomToFit(scale, adjuster);
        }

        /// <summary>
        /// The command is available only for a scale that has a current adjuster. A null or
        /// non-scale parameter reaches here as null.
        /// </summary>
        private static bool CanDoAutoScale(IScale scale)
        {
            return ScaleLegendCommandHost.GetCurrentAdjuster(scale) != null;
        }

        static ScaleLegend()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ScaleLegend), new FrameworkPropertyMetadata(typeof(ScaleLegend)));
            // Changes go through static shims that call the virtual instance handlers, so
            // subclasses can override the reaction.
            AxesSourceProperty = DependencyProperty.Register("AxesSource", typeof(IEnumerable), typeof(ScaleLegend), new PropertyMetadata(null, AxesSourceChangedShim));
            GraphProperty = DependencyProperty.Register("Graph", typeof(IQueryableGraph), typeof(ScaleLegend), new PropertyMetadata(null, GraphChangedShim));
			ItemBackgroundProperty = DependencyProperty.Register("ItemBackground", typeof(Brush), typeof(ScaleLegend), new PropertyMetadata(null));
            ItemBackgroundSourceProperty = DependencyProperty.Register("ItemBackgroundSource", typeof(object), typeof(ScaleLegend), new PropertyMetadata(null));
            // Labels take part in hit testing by default.
            IsLabelHitTestVisibleProperty = DependencyProperty.Register("IsLabelHitTestVisible", typeof(bool), typeof(ScaleLegend), new PropertyMetadata(true));

        }

        #endregion

        private class ScaleLegendCommand : ICommand
        {
            public ScaleLegendCommand(Action<IScale> executeAction, Func<IScale, bool> canExecuteAction)
            {
                _executeAction = executeAction;
                _canExecuteAction = canExecuteAction;
            }

            #region Implementation of ICommand

            /// <summary>
            /// Returns whether this command can be executed.
            /// </summary>
            /// <param name="parameter">The scale on which to operate.</param>
            /// <returns>whether this command can be executed.</returns>
            public bool CanExecute(object parameter)
            {
                return (_canExecuteAction == null) || _canExecuteAction.Invoke(parameter as IScale);
            }

            /// <summary>
            /// Executes the command.
            /// </summary>
            /// <param name="parameter">The scale on which to operate.</param>
            public void Execute(object parameter)
            {
                IScale scale = parameter as IScale;
                _executeAction.Invoke(scale);
            }

            /// <summary>
            /// Fires when the result of CanExecute changes.  Hidden because we don't 
            /// need this at the moment.
            /// </summary>
            public event EventHandler CanExecuteChanged
            {
                add { }
                remove { }
            }

            #endregion

            private readonly Action<IScale> _executeAction;
            private readonly Func<IScale, bool> _canExecuteAction;
        }

        private abstract class CollectionHandler
        {
            #region Public members

            /// <summary>
            /// Sources that raise INotifyCollectionChanging are followed as they change. Any other
            /// IEnumerable is read once and then ignored. Null and non-enumerable sources get the
            /// shared NullHandler, which yields no scales. Subscribe runs on whichever handler is
            /// returned, including the shared one.
            /// </summary>
            public static CollectionHandler Create(object source, ScaleLegend parent)
            {
                CollectionHandler created = NullHandler;
                if (source is INotifyCollectionChanging)
                {
                    created = new NotifyingCollectionHandler {Source = source, Parent = parent};
                }
                else if (source is IEnumerable)
                {
                    created = new EnumerableCollectionHandler { Source = source, Parent = parent };
                }
                created.Subscribe();
                return created;
            }

            /// <summary>
            /// One empty handler is shared by every legend. Its Parent is unset, but because it
            /// never subscribes, that is never used.
            /// </summary>
            public static readonly CollectionHandler NullHandler = new EnumerableCollectionHandler { Source = Default<object>.EmptyArray };

            /// <summary>
            /// Only clears the flag. The handler added in Subscribe is never removed, so the source
            /// keeps a reference to this handler.
            /// </summary>
            public void Unsubscribe()
            {
                _subscribed = false;
            }

            public IEnumerable<IScale> GetAxes()
            {
                // Items that are not IScale are dropped, so a mixed source shows only its scales.
                return (Source as IEnumerable ?? Default<object>.EmptyArray).OfType<IScale>();
            }

            #endregion

            #region Subclass interface

            protected CollectionHandler()
            {
            }

            protected abstract bool NotificationEnabled { get; }

            /// <summary>
            /// Subscribe this handler to changes in the source collection.  If CollectionChanges are
            /// not well defined on the source, implementations may choose not to raise events.
            /// </summary>
            protected abstract void Subscribe();

            #endregion

            #region Private members

            private class NotifyingCollectionHandler : CollectionHandler
            {
                #region Overrides of CollectionHandler

                protected override bool NotificationEnabled => true;

                protected override void Subscribe()
                {
                    var notifyingCollection = Source.AssertType<INotifyCollectionChanging>();
                    notifyingCollection.CollectionChanging += (s, e) =>
                    {
                        // The refresh is deferred to the change-complete callback, because during
                        // CollectionChanging the source still holds its old items.
                        e.AddChangeCompleteCallback(SourceCollectionChanged);
                    };
                }

                #endregion
            }

	        private class EnumerableCollectionHandler : CollectionHandler
	        {
				#region Overrides of CollectionHandler

		        protected override bool NotificationEnabled => false;

		        protected override void Subscribe()
		        {
				}

				#endregion
	        }

            private ScaleLegend Parent { get; set; }
            private object Source { get; set; }

            /// <summary>
            /// Runs once a change on the source has completed, so GetAxes reads the finished
            /// collection. After Unsubscribe the event handler stays attached, but this flag stops
            /// it from reaching the legend.
            /// </summary>
            private void SourceCollectionChanged()
            {
                if (_subscribed)
                {
                    Parent.SourceCollectionChanged(GetAxes().ToArray());
                }
            }

            private bool _subscribed = true;

            #endregion
        }
    }
}
