/*
 * Two WPF controls for a timeline range selector: a selector line and a draggable thumb. Each
 * constructor sets the default style key and creates an Interactor bound to the control.
 * OnApplyTemplate then finds the named template parts and moves the mouse handlers from the
 * previous parts to the new ones. Those handlers only turn mouse positions into coordinates and
 * pass them to the Interactor. The internal Raise methods are the entry points that fire the
 * public click and drag events. The thumb also shows its Value as text or as a colour swatch,
 * depending on the value's runtime type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides arguments for the TimelineViewerRangeLine click event.
    /// </summary>
    public class TimelineViewerRangeLineClickEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the horizontal coordinate (relative to the graph pane) of the mouse when the
        /// stimulus line is clicked.
        /// </summary>
        public double Range { get; set; }
    }

    /// <summary>
    /// Lays out the selector line from three named template parts: a Grid that serves as the
    /// coordinate frame, a Path that detects the mouse, and a Button for key frames; a template
    /// that lacks any of them still works, because each part is looked up with a null-tolerant
    /// cast.
    /// </summary>
    [TemplatePart(Name = "PART_KeyFrameSelector", Type = typeof(System.Windows.Controls.Button))]
    [TemplatePart(Name = "PART_HitArea", Type = typeof(System.Windows.Shapes.Path))]
    [TemplatePart(Name = "PART_Grid", Type = typeof(System.Windows.Controls.Grid))]
    public class TimelineViewerRangeSelectorLine : Control
    {
        /// <summary>
        /// Created in the constructor, so it exists before any template part can raise an event;
        /// every mouse handler below assumes it is non-null.
        /// </summary>
        internal TimelineViewerRangeSelectorLineInteractor Interactor { get; set; }

        /// <summary>
        /// A plain CLR property rather than a dependency property, so it cannot be set by bindings,
        /// styles or triggers.
        /// </summary>
        public bool SupportsKeyFrames { get; set; }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        private void InitializeInstance()
        {
            this.Interactor = new TimelineViewerRangeSelectorLineInteractor(this);
        }

        /// <summary>
        /// Moves the enter, leave and move handlers from the previous hit area to the new one, so
        /// that applying a template again never leaves a discarded Path subscribed or a live Path
        /// subscribed twice.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeHitArea(System.Windows.Shapes.Path oldHitArea, System.Windows.Shapes.Path newHitArea)
        {
            // Removing a newly constructed delegate works because C# delegate equality compares
            // target and method, so this detaches the handler that was attached earlier.
            if (oldHitArea != null)
            {
                oldHitArea.MouseEnter -= new System.Windows.Input.MouseEventHandler(RangeLineMouseEnter);
                oldHitArea.MouseLeave -= new System.Windows.Input.MouseEventHandler(RangeLineMouseLeave);
                oldHitArea.MouseMove -= new System.Windows.Input.MouseEventHandler(RangeLineMouseMove);
            }

            // A template without PART_HitArea yields null here, and the line then never reports
            // enter, move or leave.
            if (newHitArea != null)
            {
                newHitArea.MouseEnter += new System.Windows.Input.MouseEventHandler(RangeLineMouseEnter);
                newHitArea.MouseLeave += new System.Windows.Input.MouseEventHandler(RangeLineMouseLeave);
                newHitArea.MouseMove += new System.Windows.Input.MouseEventHandler(RangeLineMouseMove);
            }
        }

        /// <summary>
        /// Uses the same detach-then-attach pattern as the hit area, for the key frame button's
        /// leave and click handlers.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeKeyFrameSelector(System.Windows.Controls.Button oldKeyFrameSelector, System.Windows.Controls.Button newKeyFrameSelector)
        {
            if (oldKeyFrameSelector != null)
            {
                oldKeyFrameSelector.MouseLeave -= new System.Windows.Input.MouseEventHandler(KeyframeSelectorMouseLeave);
                oldKeyFrameSelector.Click -= new System.Windows.RoutedEventHandler(KeyframeSelectorClick);
            }

            if (newKeyFrameSelector != null)
            {
                newKeyFrameSelector.MouseLeave += new System.Windows.Input.MouseEventHandler(KeyframeSelectorMouseLeave);
                newKeyFrameSelector.Click += new System.Windows.RoutedEventHandler(KeyframeSelectorClick);
                // Each newly attached key frame button starts fully transparent but still takes
                // part in hit testing, so it can receive MouseLeave and Click while invisible.
                newKeyFrameSelector.Opacity = 0.0;
            }
        }

        /// <summary>
        /// Only the X coordinate is passed on, taken relative to PART_Grid; for example, entering
        /// 30 pixels from the Grid's left edge passes 30.0, whatever the offset of the Path inside
        /// the Grid.
        /// </summary>
        private void RangeLineMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var position = e.GetPosition(this.Grid);
            this.Interactor.HandleRangeLineMouseEnter(position.X);
        }

        /// <summary>
        /// Runs for every mouse move over the hit area and passes the current X relative to the
        /// same Grid as the enter handler, so enter and move values share one frame.
        /// </summary>
        private void RangeLineMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var position = e.GetPosition(this.Grid);
            this.Interactor.HandleRangeLineMouseMove(position.X);
        }

        /// <summary>
        /// Leaving passes no position, only the fact that the pointer left.
        /// </summary>
        private void RangeLineMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Interactor.HandleRangeLineMouseLeave();
        }

        /// <summary>
        /// Only the button's leave is forwarded; entering the button is not handled here.
        /// </summary>
        private void KeyframeSelectorMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.Interactor.HandleKeyframeSelectorMouseLeave();
        }

        /// <summary>
        /// The click carries no position; the Interactor has to rely on what it recorded from
        /// earlier enter and move calls.
        /// </summary>
        private void KeyframeSelectorClick(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Interactor.HandleKeyframeSelectorClick();
        }

        /// <summary>
        /// A plain CLR event, not a routed event, so only direct subscribers on this control
        /// receive it.
        /// </summary>
        public event EventHandler<TimelineViewerRangeLineClickEventArgs> TimelineViewerRangeLineClickEvent;

        /// <summary>
        /// Raise the event in a testable fashion.
        /// </summary>
        /// <param name="args"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Structured this way to enable automated testing")]
        internal void RaiseRangeLineClick(TimelineViewerRangeLineClickEventArgs args)
        {
            // Internal entry point that goes through the protected virtual method, so a subclass
            // override of OnTimelineViewerRangeLineClickEvent also sees clicks raised here.
            OnTimelineViewerRangeLineClickEvent(args);
        }

        protected virtual void OnTimelineViewerRangeLineClickEvent(TimelineViewerRangeLineClickEventArgs e)
        {
            // The argument is checked through DalneLix.GuardParam and DalneLix.NotNull before any
            // handler is read.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // The handler list is copied to a local before the null test, so an unsubscribe
            // between the test and the call cannot leave a null delegate to invoke.
            EventHandler<TimelineViewerRangeLineClickEventArgs> timelineViewerRangeLineClickEvent = this.TimelineViewerRangeLineClickEvent;
            if (timelineViewerRangeLineClickEvent != null)
                timelineViewerRangeLineClickEvent(this, e);
        }

        /// <summary>
        /// An empty static constructor; no static state of this type is initialised here.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static TimelineViewerRangeSelectorLine()
        {
        }

        public TimelineViewerRangeSelectorLine()
        {
            // Keys the default style lookup to this exact type, so the theme style (and with it
            // the template holding the PART_ names) is found for this control.
            base.DefaultStyleKey = typeof(TimelineViewerRangeSelectorLine);
            // Must run in the constructor because every event handler calls Interactor without a
            // null check.
            InitializeInstance();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            {
                // The Grid is fetched first and is never null-checked; with no PART_Grid the mouse
                // handlers pass a null reference frame to GetPosition.
                this.Grid = this.GetTemplateChild("PART_Grid") as System.Windows.Controls.Grid;

                // The old part is captured before the property is overwritten, so
                // InitializeHitArea can detach from it; the same order is used for the key frame
                // button below.
                System.Windows.Shapes.Path oldHitArea = HitArea;
                this.HitArea = this.GetTemplateChild("PART_HitArea") as System.Windows.Shapes.Path;
                InitializeHitArea(oldHitArea, HitArea);

                System.Windows.Controls.Button oldKeyFrameSelector = KeyFrameSelector;
                this.KeyFrameSelector = this.GetTemplateChild("PART_KeyFrameSelector") as System.Windows.Controls.Button;
                InitializeKeyFrameSelector(oldKeyFrameSelector, KeyFrameSelector);
            }
        }

        /// <summary>
        /// The coordinate frame for the X values passed to the Interactor; assigned only in
        /// OnApplyTemplate.
        /// </summary>
        internal Grid Grid
        {
            get;
            private set;
        }

        /// <summary>
        /// The Path that receives enter, move and leave events; its setter is private, so only
        /// OnApplyTemplate replaces it, and it always unsubscribes from the old one first.
        /// </summary>
        internal Path HitArea
        {
            get;
            private set;
        }

        /// <summary>
        /// The key frame Button, exposed internally and replaced only by OnApplyTemplate.
        /// </summary>
        internal Button KeyFrameSelector
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// The draggable thumb, built from three named template parts; any subset of them may be
    /// present, and every present part forwards the same mouse gestures.
    /// </summary>
    [TemplatePart(Name = "PART_ValueColor", Type = typeof(System.Windows.Shapes.Rectangle))]
    [TemplatePart(Name = "PART_ValueText", Type = typeof(System.Windows.Controls.TextBlock))]
    [TemplatePart(Name = "PART_Shape", Type = typeof(System.Windows.Shapes.Shape))]
    public class TimelineViewerRangeSelectorThumb : Control
    {
        /// <summary>
        /// The red SolidColorBrush is created once in the metadata, so every thumb that does not
        /// set ThumbBrush shares that single default instance.
        /// </summary>
        public static readonly DependencyProperty ThumbBrushProperty =
            DependencyProperty.Register("ThumbBrush", typeof(Brush), typeof(TimelineViewerRangeSelectorThumb), new PropertyMetadata(new SolidColorBrush(Colors.Red)));
        
        /// <summary>
        /// The control's drag horizontal size.
        /// </summary>
        /// <exclude/>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "APD Temporary")]
        public double ThumbWidth
        {
            get
            {
                // A fixed size of 14 that ignores the actual layout size and any template value.
                return 14;
            }
        }

        /// <summary>
        /// The control's drag vertical size.
        /// </summary>
        /// <exclude/>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "APD Temporary")]
        public double ThumbHeight
        {
            get
            {
                return 14;
            }
        }

        /// <summary>
        /// Occurs when the thumb is completely released by the user.
        /// </summary>
        /// <exclude/>
        public event EventHandler<System.Windows.Controls.Primitives.DragCompletedEventArgs> DragCompleted;

        /// <summary>
        /// Occurs when the Thumb receives focus and the left mouse button is pressed.
        /// </summary>
        /// <exclude/>
        public event EventHandler<System.Windows.Controls.Primitives.DragDeltaEventArgs> DragDelta;

        /// <summary>
        /// Occurs when the ValueThumb receives focus and the left mouse button is pressed.
        /// </summary>
        /// <exclude/>
        public event EventHandler<System.Windows.Controls.Primitives.DragStartedEventArgs> DragStarted;

        /// <summary>
        /// Gets or sets the <see cref="MouseButtonEventArgs"/> object associated with the 
        /// original MouseLeftButtonUp event.
        /// </summary>
        public MouseButtonEventArgs OriginalEventArgs { get; set; }

        /// <summary>
        /// The value associated with the deflection.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification = "This is the value of the control; name is appropriate.")]
        public object Value
        {
            // Typed as object so it can hold either a string or a Color; OnValueChanged decides at
            // run time which part displays it.
            get { return base.GetValue(ValueProperty); }
            set { base.SetValue(ValueProperty, value); }
        }
        /// <summary>
        /// The default is null, and the change callback runs only on real changes, so a thumb that
        /// is never assigned a Value shows nothing until its template is applied.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(TimelineViewerRangeSelectorThumb), new PropertyMetadata(null, new PropertyChangedCallback(ValueChangedShim)));

        /// <summary>
        /// Created in the constructor before any template part can forward mouse input.
        /// </summary>
        internal TimelineViewerRangeSelectorThumbInteractor Interactor { get; set; }

        private void InitializeInstance()
        {
            this.Interactor = new TimelineViewerRangeSelectorThumbInteractor(this);
        }

        /// <summary>
        /// Attaches the four mouse handlers to the shape and removes them from the previous shape,
        /// so presses, releases, moves and capture loss on the body of the thumb reach the
        /// Interactor exactly once.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeShape(System.Windows.Shapes.Shape oldShape, System.Windows.Shapes.Shape newShape)
        {
            // The LostCapture handler takes RoutedEventArgs, which delegate parameter
            // contravariance lets it bind to a MouseEventHandler.
            if (oldShape != null)
            {
                oldShape.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                oldShape.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                oldShape.MouseMove -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                oldShape.LostMouseCapture -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }

            if (newShape != null)
            {
                newShape.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                newShape.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                newShape.MouseMove += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                newShape.LostMouseCapture += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }
        }

        /// <summary>
        /// The text part gets the same four handlers as the shape, so pressing on the label starts
        /// a drag just as pressing on the shape does.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeValueText(System.Windows.Controls.TextBlock oldValueText, System.Windows.Controls.TextBlock newValueText)
        {
            if (oldValueText != null)
            {
                oldValueText.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                oldValueText.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                oldValueText.MouseMove -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                oldValueText.LostMouseCapture -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }

            if (newValueText != null)
            {
                newValueText.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                newValueText.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                newValueText.MouseMove += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                newValueText.LostMouseCapture += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }
        }

        /// <summary>
        /// The colour swatch also gets the same four handlers; the sender passed on by the button
        /// handlers tells the Interactor which part was pressed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeValueColor(System.Windows.Shapes.Rectangle oldValueColor, System.Windows.Shapes.Rectangle newValueColor)
        {
            if (oldValueColor != null)
            {
                oldValueColor.MouseLeftButtonDown -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                oldValueColor.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                oldValueColor.MouseMove -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                oldValueColor.LostMouseCapture -= new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }

            if (newValueColor != null)
            {
                newValueColor.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonDown);
                newValueColor.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(TimelineViewerRangeSelectorThumb_MouseLeftButtonUp);
                newValueColor.MouseMove += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_MouseMove);
                newValueColor.LostMouseCapture += new System.Windows.Input.MouseEventHandler(TimelineViewerRangeSelectorThumb_LostCapture);
            }
        }

        /// <summary>
        /// Refreshes the value display once the parts exist, because any Value set before the
        /// template was applied found null parts and changed nothing.
        /// </summary>
        private void InitializeTemplateParts()
        {
            this.OnValueChanged();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static TimelineViewerRangeSelectorThumb()
        {
        }
        
        /// <summary>
        /// Sets the style key so this type's default template is used, then creates the Interactor
        /// before any input can arrive.
        /// </summary>
        public TimelineViewerRangeSelectorThumb()
        {
            base.DefaultStyleKey = typeof(TimelineViewerRangeSelectorThumb);
            InitializeInstance();
        }

        private void TimelineViewerRangeSelectorThumb_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Positions are taken relative to the thumb's logical parent, not the thumb itself, so
            // the Interactor sees coordinates in the container's frame while the thumb moves under
            // the pointer.
            var position = e.GetPosition((FrameworkElement)this.Parent);
            this.Interactor.HandleRangeSelectorThumbMouseMove(position);
        }

        /// <summary>
        /// Losing mouse capture carries no position; the Interactor is only told that capture
        /// ended.
        /// </summary>
        private void TimelineViewerRangeSelectorThumb_LostCapture(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Interactor.HandleRangeSelectorThumbLostCapture();
        }

        private void TimelineViewerRangeSelectorThumb_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // this is to prevent a click from getting to the parent TimelineViewerRangeSelectorLine control.
            e.Handled = true;
            // The release arguments are stored before the Interactor runs, so code it triggers can
            // read OriginalEventArgs for the same release.
            this.OriginalEventArgs = e;
            // The part that raised the release is passed through as sender.
            this.Interactor.HandleRangeSelectorThumbMouseLeftButtonUp(sender);
        }

        private void TimelineViewerRangeSelectorThumb_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // this is to prevent a click from getting to the parent TimelineViewerRangeSelectorLine control.
            e.Handled = true;
            // The press position uses the same parent-relative frame as the move handler, so a
            // later move minus the press gives the drag distance; for example, a press at X 100
            // and a move to X 112 differ by 12.
            var position = e.GetPosition((FrameworkElement)this.Parent);
            this.Interactor.HandleRangeSelectorThumbMouseLeftButtonDown(sender, position);
        }

        /// <summary>
        /// Chooses the display by exact runtime type: a string goes to the text part and a Color
        /// goes to the swatch, and whichever is shown hides the other; for example, Value "High"
        /// shows the text and collapses the swatch, while Value Colors.Blue shows a blue swatch and
        /// collapses the text.
        /// </summary>
        private void OnValueChanged()
        {
            // A null Value changes nothing, so whichever part was shown last stays visible with
            // its old content.
            if (this.Value != null)
            {
                // A string Value with no text part falls to the Color test, which fails, so
                // nothing is updated; values of any other type are ignored in the same way.
                if (this.ValueText != null && this.Value.GetType() == typeof(string)) 
                {
                    if (this.ValueColor != null)
                        this.ValueColor.Visibility = Visibility.Collapsed;
                    this.ValueText.Visibility = Visibility.Visible;
                    this.ValueText.Text = this.Value as string;
                }
                else if (this.ValueColor != null && this.Value.GetType() == typeof(System.Windows.Media.Color))
                {
                    // Showing the swatch collapses the text part, so at most one of the two is
                    // visible after a successful update.
                    if (this.ValueText != null)
                        this.ValueText.Visibility = Visibility.Collapsed;
                    this.ValueColor.Visibility = Visibility.Visible;
                    // A new brush is built for every change of a Color Value, which unboxes the
                    // stored object.
                    this.ValueColor.Fill = new SolidColorBrush((Color)this.Value);
                }
            }
        }

        /// <summary>
        /// Held only so the next template application can detach this shape's handlers.
        /// </summary>
        private Shape Shape
        {
            get;
            set;
        }

        /// <summary>
        /// Null until the template is applied, or when the template has no PART_ValueText;
        /// OnValueChanged checks for null before each use.
        /// </summary>
        private TextBlock ValueText
        {
            get;
            set;
        }

        /// <summary>
        /// Held like ValueText, and null-checked the same way before each use.
        /// </summary>
        private Rectangle ValueColor
        {
            get;
            set;
        }

        /// <summary>
        /// Raise the event in a testable fashion.
        /// </summary>
        /// <param name="horizontalOffset"></param>
        /// <param name="verticalOffset"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Structured this way to enable automated testing")]
        internal void RaiseDragStarted(double horizontalOffset, double verticalOffset)
        {
            // Internal wrapper that builds the arguments and passes them to the virtual overload,
            // so a subclass override is honoured.
            OnDragStarted(horizontalOffset, verticalOffset);
        }

        /// <summary>
        /// Raise the event in a testable fashion.
        /// </summary>
        /// <param name="horizontalChange"></param>
        /// <param name="verticalChange"></param>
        /// <param name="canceled"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Structured this way to enable automated testing")]
        internal void RaiseDragCompleted(double horizontalChange, double verticalChange, bool canceled)
        {
            // Forwards the totals and the canceled flag unchanged to the overload that builds
            // DragCompletedEventArgs.
            OnDragCompleted(horizontalChange, verticalChange, canceled);
        }

        /// <summary>
        /// Raise the event in a testable fashion.
        /// </summary>
        /// <param name="horizontalChange"></param>
        /// <param name="verticalChange"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Structured this way to enable automated testing")]
        internal void RaiseDragDelta(double horizontalChange, double verticalChange)
        {
            // Forwards one incremental change, as opposed to the totals given to
            // RaiseDragCompleted.
            OnDragDelta(horizontalChange, verticalChange);
        }

        /// <summary>
        /// Called when the DragStarted event has occurred.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnDragStarted(DragStartedEventArgs e)
        {
            // Copies the handler to a local after the argument check, the same pattern as the
            // line's click event.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler<DragStartedEventArgs> dragStartedEvent = this.DragStarted;
            if (dragStartedEvent != null)
                dragStartedEvent(this, e);
        }

        /// <summary>
        /// Called when the DragStarted event has occurred.
        /// </summary>
        /// <param name="horizontalOffset">Indicates the horizontal drag distance.</param>
        /// <param name="verticalOffset">Indicates the vertical drag distance.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the DragStarted event.")]
        protected void OnDragStarted(double horizontalOffset, double verticalOffset)
        {
            // Both numeric overloads route through the virtual overload, so overriding the virtual
            // one covers every drag start raised by this class.
            DragStartedEventArgs args = new DragStartedEventArgs(horizontalOffset, verticalOffset);
            OnDragStarted(args);
        }

        /// <summary>
        /// Called when the DragCompleted event has occurred.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnDragCompleted(DragCompletedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler<DragCompletedEventArgs> dragCompletedEvent = this.DragCompleted;
            if (dragCompletedEvent != null)
                dragCompletedEvent(this, e);
        }

        /// <summary>
        /// Called when the DragCompleted event has occurred.
        /// </summary>
        /// <param name="horizontalChange">Indicates the horizontal drag distance.</param>
        /// <param name="verticalChange">Indicates the vertical drag distance.</param>
        /// <param name="canceled">A value that indicates whether the drag operation was cancelled.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the DragCompleted event.")]
        protected void OnDragCompleted(double horizontalChange, double verticalChange, bool canceled)
        {
            // The canceled flag ends up in DragCompletedEventArgs.Canceled for subscribers.
            DragCompletedEventArgs args = new DragCompletedEventArgs(horizontalChange, verticalChange, canceled);
            OnDragCompleted(args);
        }

        /// <summary>
        /// Called when the DragDelta event has occurred.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected virtual void OnDragDelta(DragDeltaEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            EventHandler<DragDeltaEventArgs> dragDeltaEvent = this.DragDelta;
            if (dragDeltaEvent != null)
                dragDeltaEvent(this, e);
        }

        /// <summary>
        /// Called when the DragDelta event has occurred.
        /// </summary>
        /// <param name="horizontalChange">Indicates the horizontal drag distance.</param>
        /// <param name="verticalChange">Indicates the vertical drag distance.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "Supports the DragDelta event.")]
        protected void OnDragDelta(double horizontalChange, double verticalChange)
        {
            // The two changes become HorizontalChange and VerticalChange of the event arguments.
            DragDeltaEventArgs args = new DragDeltaEventArgs(horizontalChange, verticalChange);
            OnDragDelta(args);
        }
        
        /// <summary>
        /// Replaces all three parts, each handed to its initializer with the part it replaces, and
        /// refreshes the value display last, after every part has been resolved.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            {
                // The old shape is read before the property is overwritten, because the
                // initializer needs it to detach the handlers.
                System.Windows.Shapes.Shape oldShape = Shape;
                this.Shape = this.GetTemplateChild("PART_Shape") as System.Windows.Shapes.Shape;
                InitializeShape(oldShape, Shape);

                System.Windows.Controls.TextBlock oldValueText = ValueText;
                this.ValueText = this.GetTemplateChild("PART_ValueText") as System.Windows.Controls.TextBlock;
                InitializeValueText(oldValueText, ValueText);

                System.Windows.Shapes.Rectangle oldValueColor = ValueColor;
                this.ValueColor = this.GetTemplateChild("PART_ValueColor") as System.Windows.Shapes.Rectangle;
                InitializeValueColor(oldValueColor, ValueColor);

                // Must run after ValueText and ValueColor are assigned, since OnValueChanged reads
                // both.
                InitializeTemplateParts();
            }
        }

        /// <summary>
        /// A CLR wrapper over ThumbBrushProperty; when unset it returns the shared red default
        /// brush.
        /// </summary>
        public Brush ThumbBrush
        {
            get { return (Brush)base.GetValue(ThumbBrushProperty); }
            set { base.SetValue(ThumbBrushProperty, value); }
        }

        /// <summary>
        /// A static callback that routes the dependency property change to the instance method on
        /// the thumb whose Value changed.
        /// </summary>
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast holds because the callback is registered only in the metadata of this
            // type's ValueProperty.
            var thumb = (TimelineViewerRangeSelectorThumb)d;
            thumb.OnValueChanged();
        }
    }
}
