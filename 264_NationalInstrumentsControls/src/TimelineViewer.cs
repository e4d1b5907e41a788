using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Controls.Internal;

using ScrollBar = System.Windows.Controls.Primitives.ScrollBar;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A viewer for multiple timelines.
    /// </summary>
    [TemplatePart(Name = "PART_Axis", Type = typeof(TimelineViewerAxis))]
    [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_Root", Type = typeof(RegionPanel))]
    [TemplatePart(Name = "PART_Panel", Type = typeof(Panel))]
    public class TimelineViewer : Control, ISupportChildren
    {
        /// <summary>
        /// This is both the margin that triggers auto-scroll and the step size used to scroll.
        /// </summary>
        private const int EdgeRegion = 5;    // how many pixels to move when the time cursor goes beyond the edge of the scroll viewer

        /// <summary>
        /// Identifies the <see cref="TimelineSource"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TimelineSourceProperty =
            DependencyProperty.Register("TimelineSource", typeof(ObservableCollection<TimelineData>), typeof(TimelineViewer), new PropertyMetadata(null, TimelineSourceChangedShim));

        /// <summary>
        /// Identifies the <see cref="TimelineItemTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TimelineItemTemplateProperty =
            DependencyProperty.Register("TimelineItemTemplate", typeof(DataTemplate), typeof(TimelineViewer), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="ScrollOffsetProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ScrollOffsetProperty =
            DependencyProperty.Register("ScrollOffset", typeof(double), typeof(TimelineViewer), new PropertyMetadata((double)0, ScrollOffsetChangedShim));

        /// <summary>
        /// Gets a collection of dependent children.
        /// </summary>
        public ObjectCollection Children { get; private set; }

        /// <summary>
        /// Gets the timeline viewer ScrollViewer that contains the scroll bars.
        /// </summary>
        internal ScrollViewer ScrollViewer { get; set; }

        /// <summary>
        /// Gets the <see cref="TimelineViewerAxis" /> that displays the timeline axis.
        /// </summary>
        internal TimelineViewerAxis Axis { get; set; }

        /// <summary>
        /// Gets the <see cref="Panel"/> used to render all the timeline items in this control.
        /// </summary>
        internal Panel ItemsPanel { get; set; }

        /// <summary>
        /// Gets the root <see cref="RegionPanel"/> that is responsible for holding regions.
        /// </summary>
        internal RegionPanel Root { get; set; }

        /// <summary>
        /// Gets the <see cref="CartesianRenderArea"/> that we can use to render cursors and other controls.
        /// </summary>
        internal CartesianRenderArea Area { get; set; }

        /// <summary>
        /// The zoom and pan interactions for the timeline viewer.
        /// </summary>
        internal TimelineViewerInteractor Interactor { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Access restricted to interface.")]
        void ISupportChildren.AddDependentChild(object child)
        {
            // Before the template is applied, Area is null and dependent children are dropped
            // rather than queued.
            Area.IfNotNull(a => a.RendererCollection.Add(child));
        }

        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Access restricted to interface.")]
        void ISupportChildren.RemoveDependentChild(object child)
        {
            // Removal is likewise ignored while Area is null.
            Area.IfNotNull(a => a.RendererCollection.Remove(child));
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are owned by the control.")]
        private void AddScrollBarEvent(DependencyObject parent)
        {
            // This walks the whole visual tree under parent. It does not descend into a ScrollBar,
            // so any scroll bars nested inside one are not reached.
            int children = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < children; ++i)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                ScrollBar scrollBar = child as ScrollBar;
                if (scrollBar == null)
                {
                    AddScrollBarEvent(child);
                }
                else if (scrollBar.Name == "HorizontalScrollBar")
                {
                    // Only the horizontal bar is hooked. Vertical scrolling never updates
                    // ScrollOffset or raises TimelineViewerScrolled.
                    scrollBar.ValueChanged += ScrollChanged;
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static TimelineViewer()
        {
        }

        private void InitializeInstance()
        {
            Interactor = new TimelineViewerInteractor(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineViewer"/> class.
        /// </summary>
        public TimelineViewer()
        {
            // Children is created here, before any template, so hosts can add to it immediately.
            Children = new ObjectCollection();
            DefaultStyleKey = typeof(TimelineViewer);
            InitializeInstance();
        }

        /// <summary>
        /// Gets or sets the timeline profile for this timeline viewer.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO: -jsmith")]
        public ObservableCollection<TimelineData> TimelineSource
        {
            get { return (ObservableCollection<TimelineData>)GetValue(TimelineSourceProperty); }
            set { SetValue(TimelineSourceProperty, value); }
        }

        /// <summary>
        /// Called upon setting the TimelineSource property.
        /// </summary>
        /// <param name="d">The timeline viewer control.</param>
        /// <param name="e">The old and new values of the property.</param>
        private static void TimelineSourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimelineViewer timelineViewer = (TimelineViewer)d;
            // Only the old value is passed. The new one is read back from the property inside the
            // handler.
            timelineViewer.OnTimelineSourceChanged(e.OldValue as ObservableCollection<TimelineData>);
        }

        /// <summary>
        /// Gets or sets the template used to display each timeline item.
        /// </summary>
        public DataTemplate TimelineItemTemplate
        {
            get { return (DataTemplate)GetValue(TimelineItemTemplateProperty); }
            set { SetValue(TimelineItemTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the scroll offset of the timeline viewer.
        /// </summary>
        public double ScrollOffset
        {
            get { return (double)GetValue(ScrollOffsetProperty); }
            set { SetValue(ScrollOffsetProperty, value); }
        }

        private static void ScrollOffsetChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TimelineViewer timelineViewer = (TimelineViewer)d;
            timelineViewer.OnScrollOffsetChanged();
        }

        /// <summary>
        /// Occurs when the data for the timeline is selected.
        /// </summary>
        public event EventHandler<TimelineDataSelectedEventArgs> TimelineDataSelectedEvent;

        /// <summary>
        /// Raises the TimelineDataSelected event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnTimelineDataSelectedEvent(TimelineDataSelectedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The handler is copied to a local so an unsubscribe between the check and the call
            // cannot null it.
            EventHandler<TimelineDataSelectedEventArgs> temp = TimelineDataSelectedEvent;
            if (temp != null)
            {
                temp(this, e);
            }
        }

        /// <summary>
        /// Occurs when timeline viewer data has changed.
        /// </summary>
        public event EventHandler<TimelineRangeChangedEventArgs> TimelineDataChanged;

        /// <summary>
        /// Raises the TimelineDataChanged event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnTimelineDataChanged(TimelineRangeChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler<TimelineRangeChangedEventArgs> temp = TimelineDataChanged;
            if (temp != null)
            {
                temp(this, e);
            }
        }

        /// <summary>
        /// Occurs when the timeline viewer has been scrolled.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> TimelineViewerScrolled;

        /// <summary>
        /// Raises the TimelineViewerScrolled event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnTimelineViewerScrolled(PropertyChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler<PropertyChangedEventArgs> temp = TimelineViewerScrolled;
            if (temp != null)
            {
                temp(this, e);
            }
        }

        /// <summary>
        /// Raises the TimelineViewerScrolled event.
        /// </summary>
        /// <param name="propertyName">The Name of the property that caused the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the TimelineViewerScrolled event.")]
        protected void OnTimelineViewerScrolled(string propertyName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            OnTimelineViewerScrolled(e);
        }

        /// <summary>
        /// Executes when the template is applied to this control.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are owned by the control.")]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ScrollViewer = GetTemplateChild("PART_ScrollViewer") as ScrollViewer;
            if (ScrollViewer != null)
            {
                // Applying the ScrollViewer's own template first puts its scroll bars into the
                // visual tree so the search below can find them.
                ScrollViewer.ApplyTemplate();
                AddScrollBarEvent(ScrollViewer);
                ScrollViewer.SizeChanged += ScrollViewerSizeChanged;
            }

            // A new render area is created on every template application and added to the newly
            // found root.
            Area = new CartesianRenderArea(this);
            RegionPanel.SetRegion(Area, "TimelineViewerContent");
            Root = GetTemplateChild("PART_Root") as RegionPanel;
            if (Root != null)
            {
                Root.RegionChildren.Add(Area);
            }

            // Axis must be assigned before items are built, because CreateTimelineFromTemplate
            // reads its data mapper and range.
            Axis = GetTemplateChild("PART_Axis") as TimelineViewerAxis;
            if (Axis != null)
            {
                Axis.RegisterTimelineViewerParent(this);
            }

            ItemsPanel = GetTemplateChild("PART_Panel") as Panel;
            // Items present at template time are built here. Later additions arrive through the
            // collection handler and the interactor.
            if (ItemsPanel != null && TimelineSource != null && TimelineSource.Count > 0)
            {
                foreach (TimelineData td in TimelineSource)
                {
                    FrameworkElement element = CreateTimelineFromTemplate(td);
                    ItemsPanel.Children.Add(element);
                }
            }
        }

        private void ScrollViewerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Interactor.HandleScrollViewerSizeChanged();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Interactor.HandleItemsChanged(e.Action, e.OldItems, e.OldStartingIndex, e.NewItems, e.NewStartingIndex);
        }

        private void ScrollChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // ScrollOffset is updated before the event so handlers read the new value.
            // OnScrollOffsetChanged then sees it already matches and does not scroll again.
            ScrollOffset = e.NewValue;
            OnTimelineViewerScrolled("ScrollOffset");
        }

        /// <summary>
        /// Creates a <see cref="FrameworkElement" /> that displays the timeline.
        /// </summary>
        /// <param name="item">The item to display.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TimelineViewerItem is owned by control.")]
        internal FrameworkElement CreateTimelineFromTemplate(object item)
        {
            // This needs TimelineItemTemplate to be set. Templates whose root is not a
            // TimelineViewerItem get no events, scale or axis update, only the DataContext.
            var timelineViewerItem = TimelineItemTemplate.LoadContent() as FrameworkElement;
            TimelineViewerItem timelineItem = timelineViewerItem as TimelineViewerItem;
            if (timelineItem != null)
            {
                timelineItem.RangeChangingEvent += ItemRangeChanging;
                timelineItem.TimelineThumbClickEvent += TimelineThumbClick;
                timelineItem.RangeChangedEvent += ItemRangeChanged;
                // All items share the axis mapper, so key frames line up with the common time
                // axis.
                timelineItem.Scale = Axis.GetDataMapper();
                TimelineData td = (TimelineData)item;
                // The last key frame is taken as the end time. An empty collection makes this
                // index throw.
                var timeValue = td.KeyFrames[td.KeyFrames.Count - 1].Time;
                UpdateAxisRange(timeValue);
            }

            timelineViewerItem.DataContext = item;
            return timelineViewerItem;
        }

        /// <summary>
        /// Converts from the GUI interface, time (ms), to a position in the cursor canvas.
        /// </summary>
        /// <param name="newTime">The time in millisconds.</param>
        /// <returns>A position (pixel line), on the timeline viewer.</returns>
        internal double TimeToPos(double newTime)
        {
            if (Axis != null && ItemsPanel != null)
            {
                IDataMapper<double> map = Axis.GetDataMapper();
                // Milliseconds become seconds for the mapper, and the mapped fraction is scaled to
                // the root width. For example, 2500 ms maps to 2.5 s; if that maps to 0.25 with a
                // width of 400, the result is 100 px.
                return map.Map(newTime / 1000) * Root.Width;
            }

            // The result is 0 until the template parts exist.
            return 0;
        }

        /// <summary>
        /// Called when the size of the scrollviewer changes. This checks if the given (time mouse)
        /// X value is on the edge of the scrollviewer. If so, it will move the view.
        /// </summary>
        /// <param name="xOffset">The X position of the mouse.</param>
        internal void UpdateScrollViewer(double xOffset)
        {
            if (ScrollViewer != null)
            {
                double originalOffset = ScrollViewer.HorizontalOffset;
                double scrollViewRightEdge = originalOffset + ScrollViewer.ActualWidth;
                // Scrolling starts once the point is within EdgeRegion pixels of, or past, the
                // visible right edge.
                if (xOffset > (scrollViewRightEdge - EdgeRegion))
                {
                    double offset = originalOffset;
                    // This steps right in EdgeRegion increments until the point is visible. For
                    // example, with offset 100, width 300 and x 412, it goes through 105 and 110
                    // and stops at 115 (115 + 300 = 415 ≥ 412).
                    while (offset + ScrollViewer.ActualWidth < xOffset)
                    {
                        offset += EdgeRegion;
                    }

                    ScrollViewer.ScrollToHorizontalOffset(offset);
                }
                else if (xOffset < (originalOffset - EdgeRegion))
                {
                    double offset = originalOffset;
                    // This steps left until the offset is at or before the point. For example,
                    // with offset 100 and x 88, it goes through 95 and 90 and stops at 85.
                    while (offset > xOffset && offset > 0)
                    {
                        offset -= EdgeRegion;
                    }

                    // Stepping can overshoot below zero, and small remainders are snapped to the
                    // start. For example, an offset of 3 becomes 0.
                    if (offset < EdgeRegion)
                    {
                        offset = 0;
                    }

                    ScrollViewer.ScrollToHorizontalOffset(offset);
                }
            }
        }

        /// <summary>
        /// Checks whether the given end time lies beyond the axis range and, if so, extends the axis
        /// and widens the root and the timeline items accordingly.
        /// </summary>
        /// <param name="endTime">The ending time of the timeline.</param>
        internal void UpdateAxisRange(double endTime)
        {
            Range<double> r = Axis.Range;
            double oldMin = r.Minimum;
            double oldMax = Axis.Range.Maximum;
            // The axis is in seconds and endTime in milliseconds. An end time exactly on the
            // maximum still adds one second.
            if (endTime >= oldMax * 1000)
            {
                double newMax = oldMax + 1;
                int numberOfNewDivisions = 1;
                // This grows one second per division until the end time fits. For example, with a
                // max of 3 and endTime 4500, newMax becomes 5 with 2 new divisions.
                while (endTime > newMax * 1000)
                {
                    newMax++;
                    numberOfNewDivisions++;
                }

                // don't forget we need to watch our layout in xaml too, so these new divisions must
                // effect the layout so that the scroll bar appears as well.
                Root.Width += numberOfNewDivisions * 50;
                Axis.Range = new Range<double>(oldMin, newMax);
                // The count of ticks is one per whole second including both ends. For example, a
                // range of 0 to 5 gives 6 divisions.
                Axis.MajorDivisions.Mode = RangeDivisionsMode.CreateCountMode((int)(newMax - oldMin) + 1);

                // Every existing row is widened by the same amount so it stays aligned with the
                // widened axis.
                foreach (FrameworkElement fe in ItemsPanel.Children)
                {
                    fe.Width += numberOfNewDivisions * 50;
                }
            }
        }

        private void ItemRangeChanging(object sender, TimelineRangeChangedEventArgs e)
        {
            // Range edits are delegated to the interactor, which decides when to raise
            // TimelineDataChanged.
            Interactor.HandleItemRangeChanging((TimelineViewerItem)sender, e.OldRange, e.NewRange);
        }

        private void ItemRangeChanged(object sender, TimelineRangeChangedEventArgs e)
        {
            Interactor.HandleItemRangeChanged((TimelineViewerItem)sender, e.OldRange, e.NewRange);
        }

        internal void RaiseTimelineDataChanged(TimelineRangeChangedEventArgs args)
        {
            OnTimelineDataChanged(args);
        }

        private void TimelineThumbClick(object sender, TimelineThumbClickEventArgs e)
        {
            // The click is passed with its item so the interactor can build the index and data for
            // TimelineDataSelectedEvent.
            Interactor.HandleThumbClick((TimelineViewerItem)sender, e.Thumb, e.KeyFrameIndex, e.OriginalEventArgs); 
        }

        internal void RaiseTimelineDataSelectedEvent(TimelineDataSelectedEventArgs args)
        {
            OnTimelineDataSelectedEvent(args);
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TimelineSource is owned by control.")]
        private void OnTimelineSourceChanged(ObservableCollection<TimelineData> oldSource)
        {
            if (oldSource != null)
            {
                // The old collection is unhooked so its later changes no longer reach this viewer.
                oldSource.CollectionChanged -= OnItemsChanged;
            }

            if (TimelineSource != null)
            {
                // Only changes after this point are observed. Items already present are built in
                // OnApplyTemplate.
                TimelineSource.CollectionChanged += OnItemsChanged;
            }
        }

        private void OnScrollOffsetChanged()
        {
            if (ScrollViewer != null)
            {
                double offset = ScrollViewer.HorizontalOffset;
                // This skips the scroll when the offset already matches, for example when the
                // change came from the scroll bar through ScrollChanged.
                if (offset != ScrollOffset)
                {
                    ScrollViewer.ScrollToHorizontalOffset(ScrollOffset);
                }
            }
        }
    }
}
