/*
 * Lays out a time range on a canvas: a start thumb, an end thumb, a range line between them and
 * one extra thumb for each interior key frame. Every position comes from mapping a key-frame time
 * in milliseconds through the Scale mapper and multiplying by the canvas width. The public
 * KeyFrames collection is copied into InternalKeyFrames, which drives all thumbs. Drag and click
 * events are forwarded to an interactor object, which calls back into StartMovingThumb, MoveThumb
 * and CompleteThumb. A drag snapshots the old range, rewrites the moved key frame, writes a copy
 * back to KeyFrames without rebuilding the thumbs, and raises RangeChanging on each move and
 * RangeChanged or a thumb click on release.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using CommonExtensions = NationalInstruments.Restricted.CommonExtensions;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Slider for viewing timelines.
    /// </summary>
    [TemplatePart(Name = "PART_DraggingValueText", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_Canvas", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_StartThumb", Type = typeof(TimelineViewerRangeSelectorThumb))]
    [TemplatePart(Name = "PART_EndThumb", Type = typeof(TimelineViewerRangeSelectorThumb))]
    [TemplatePart(Name = "PART_Track", Type = typeof(Line))]
    [TemplatePart(Name = "PART_RangeLine", Type = typeof(TimelineViewerRangeSelectorLine))]
    public class TimelineViewerItem : ItemsControl
    {
        /// <summary>
        /// Vertical canvas offset given to each interior key-frame thumb when MakeKeyframeThumb
        /// creates it.
        /// </summary>
        internal const double TopOffset = 5;
        /// <summary>
        /// Snapshot of the key frames taken by UpdateOldRange when a drag starts; both range events
        /// report this same object as OldRange.
        /// </summary>
        private TimelineData _oldRange = new TimelineData();
        /// <summary>
        /// True only while SetKeyFramesProperty writes KeyFrames, so OnKeyFramesChanged skips the
        /// full thumb rebuild that an outside assignment triggers.
        /// </summary>
        bool _settingKeyFrameProperty = false;

        /// <summary>
        /// Template-part backing fields, assigned only in OnApplyTemplate; they stay null until a
        /// template is applied, or if the template lacks the named part.
        /// </summary>
        private Canvas _privateBackingFieldForProperty_Canvas;
        private TimelineViewerRangeSelectorLine _privateBackingFieldForProperty_RangeLine;
        private TimelineViewerRangeSelectorThumb _privateBackingFieldForProperty_StartThumb;
        private TimelineViewerRangeSelectorThumb _privateBackingFieldForProperty_EndThumb;
        private Line _privateBackingFieldForProperty_Track;
        private TextBox _privateBackingFieldForProperty_DraggingValueText;

        /// <summary>
        /// Initializes the TimelineViewerItem and its default style key.
        /// </summary>
        public TimelineViewerItem()
        {
            // Points the control at the theme style whose template supplies the PART_ elements
            // bound in OnApplyTemplate.
            DefaultStyleKey = typeof(TimelineViewerItem);
            //Call helper method to initialize the TimelineViewerItem instance.
            InitializeInstance();
        }

        #region Class Overrides

        /// <summary>
        /// Called by framework to associate template parts. 
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The previous part is captured before the field is overwritten so its handlers can be
            // detached; without this, reapplying a template would leave the old parts still
            // raising events into this control.
            var oldCanvas = Canvas;
            _privateBackingFieldForProperty_Canvas = GetTemplateChild("PART_Canvas") as Canvas;
            InitializeCanvas(oldCanvas, Canvas);

            var oldRangeLine = RangeLine;
            _privateBackingFieldForProperty_RangeLine = GetTemplateChild("PART_RangeLine") as TimelineViewerRangeSelectorLine;
            InitializeRangeLine(oldRangeLine, RangeLine);

            var oldStartThumb = StartThumb;
            _privateBackingFieldForProperty_StartThumb = GetTemplateChild("PART_StartThumb") as TimelineViewerRangeSelectorThumb;
            InitializeStartThumb(oldStartThumb, StartThumb);

            var oldEndThumb = EndThumb;
            _privateBackingFieldForProperty_EndThumb = GetTemplateChild("PART_EndThumb") as TimelineViewerRangeSelectorThumb;
            InitializeEndThumb(oldEndThumb, EndThumb);

            // Track and the dragging-value text box are only fetched; no handlers are attached to
            // them, so the captured old values are not passed on anywhere.
            var track = Track;
            _privateBackingFieldForProperty_Track = GetTemplateChild("PART_Track") as Line;

            var draggingValueText = DraggingValueText;
            _privateBackingFieldForProperty_DraggingValueText = GetTemplateChild("PART_DraggingValueText") as TextBox;

            // Runs only after every part is bound, because rebuilding key frames needs the canvas,
            // both end thumbs and the range line together.
            InitializeTemplateParts();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Interior thumbs in time order, excluding the start and end thumbs; element i belongs to
        /// InternalKeyFrames[i + 1], an offset used by the tip, click and positioning code.
        /// </summary>
        internal List<TimelineViewerRangeSelectorThumb> KeyframeThumbs { get; set; }
        /// <summary>
        /// Non-null from StartMovingThumb until CompleteThumb; StartTimeChanged and EndTimeChanged
        /// check it so programmatic updates don't move a thumb the user is dragging.
        /// </summary>
        internal TimelineViewerRangeSelectorThumb DraggingThumb { get; set; }
        /// <summary>
        /// Working copy of the key frames: the first entry belongs to the start thumb, the last to
        /// the end thumb, and the ones between to KeyframeThumbs.
        /// </summary>
        internal Collection<TimelineKeyFrameData> InternalKeyFrames { get; set; }
        /// <summary>
        /// Cleared by StartMovingThumb; CompleteThumb reads it to decide between raising
        /// RangeChanged and reporting a click.
        /// </summary>
        internal bool Moved { get; set; }
        /// <summary>
        /// Receives every drag, click and canvas-resize notification; it is created in the
        /// constructor with a reference back to this control.
        /// </summary>
        internal TimelineViewerItemInteractor Interactor { get; set; }

        internal Canvas Canvas
        {
            get { return _privateBackingFieldForProperty_Canvas; }
        }

        internal TimelineViewerRangeSelectorLine RangeLine
        {
            get { return _privateBackingFieldForProperty_RangeLine; }
        }

        internal TimelineViewerRangeSelectorThumb StartThumb
        {
            get { return _privateBackingFieldForProperty_StartThumb; }
        }

        internal TimelineViewerRangeSelectorThumb EndThumb
        {
            get { return _privateBackingFieldForProperty_EndThumb; }
        }

        internal Line Track
        {
            get { return _privateBackingFieldForProperty_Track; }
        }

        private TextBox DraggingValueText
        {
            get { return _privateBackingFieldForProperty_DraggingValueText; }
        }
    
        /// <summary>
        /// Gets the current scale dependency property.
        /// </summary>
        public NationalInstruments.Controls.Data.IDataMapper<double> Scale
        {
            // Maps seconds to a value that TimeToPos multiplies by Canvas.Width, and that
            // PosToTime recovers by dividing a position by that width.
            get { return (NationalInstruments.Controls.Data.IDataMapper<double>)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Gets the current key frames dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO: -jsample")]
        public Collection<TimelineKeyFrameData> KeyFrames
        {
            // Key-frame times are in milliseconds; TimeToPos and the tooltips divide them by 1000
            // to get seconds.
            get { return (Collection<TimelineKeyFrameData>)GetValue(KeyFramesProperty); }
            set { SetValue(KeyFramesProperty, value); }
        }

        /// <summary>
        /// Gets the current SupportsKeyFrames Dependency Property.
        /// </summary>
        public bool SupportsKeyFrames
        {
            // Mirrored onto the range line both when the line is bound and whenever this value
            // changes.
            get { return (bool)GetValue(SupportsKeyFramesProperty); }
            set { SetValue(SupportsKeyFramesProperty, value); }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Indentifies the NationalInstruments.Controls.TimelineViewerItem.Scale dependency property.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty =
            DependencyProperty.Register(
            "Scale",
            typeof(NationalInstruments.Controls.Data.IDataMapper<double>),
            typeof(TimelineViewerItem),
            new PropertyMetadata(null, ScaleChangedShim));

        /// <summary>
        /// A mapper that is not set locally is frozen through SafeFreeze. The subproperty-change
        /// handler is then moved from the old mapper to the new one, so edits inside the mapper
        /// also relayout the start and end thumbs, just as replacing it does.
        /// </summary>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (TimelineViewerItem)d;
            object localValue = item.ReadLocalValue(ScaleProperty);
            if (ReferenceEquals(localValue, DependencyProperty.UnsetValue))
            {
                NationalInstruments.Controls.Internal.FreezableExtensions.SafeFreeze(e.NewValue as Freezable);
            }
            NationalInstruments.Controls.Internal.FreezableExtensions.SafeSubpropertyChanged(e.OldValue, new EventHandler(item.ScaleSubpropertyChanged_SL), false);
            NationalInstruments.Controls.Internal.FreezableExtensions.SafeSubpropertyChanged(e.NewValue, new EventHandler(item.ScaleSubpropertyChanged_SL), true);
            item.OnScaleChanged();
        }

        private void ScaleSubpropertyChanged_SL(object sender, EventArgs e)
        {
            OnScaleChanged();
        }

        /// <summary>
        /// Identifies the NationalInstruments.Controls.TimelineViewerItem.KeyFrames dependency property.
        /// </summary>
        public static readonly DependencyProperty KeyFramesProperty =
            DependencyProperty.Register(
            "KeyFrames",
            typeof(Collection<TimelineKeyFrameData>),
            typeof(TimelineViewerItem),
            new PropertyMetadata(null, KeyFramesChangedShim));

        private static void KeyFramesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (TimelineViewerItem)d;
            item.OnKeyFramesChanged();
        }
        
        /// <summary>
        /// Identifies the NationalInstruments.Controls.TimelineViewerItem.SupportsKeyFrames dependency property.
        /// </summary>
        public static readonly DependencyProperty SupportsKeyFramesProperty =
            DependencyProperty.Register(
            "SupportsKeyFrames",
            typeof(bool),
            typeof(TimelineViewerItem),
            new PropertyMetadata(false, SupportsKeyFramesChangedShim));

        private static void SupportsKeyFramesChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var item = (TimelineViewerItem)d;
            item.OnSupportsKeyFramesChanged();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Creates the interactor and both collections before any template exists, so the layout
        /// methods can iterate them without null checks.
        /// </summary>
        void InitializeInstance()
        {
            Interactor = new TimelineViewerItemInteractor(this);
            KeyframeThumbs = new List<TimelineViewerRangeSelectorThumb>();
            InternalKeyFrames = new Collection<TimelineKeyFrameData>();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeCanvas(Canvas oldCanvas, Canvas newCanvas)
        {
            // Each width change of the canvas is forwarded to the interactor, which decides how to
            // re-place the thumbs for the new width.
            CommonExtensions.IfNotNull(oldCanvas, c =>
            {
                c.SizeChanged -= CanvasSizeChanged;
            });
            CommonExtensions.IfNotNull(newCanvas, c =>
            {
                c.SizeChanged += CanvasSizeChanged;
            });
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeRangeLine(TimelineViewerRangeSelectorLine oldRangeLine, TimelineViewerRangeSelectorLine newRangeLine)
        {
            if (oldRangeLine != null)
            {
	            oldRangeLine.TimelineViewerRangeLineClickEvent -= KeyFrameSelectorClick;
            }
            if (newRangeLine != null)
            {
                newRangeLine.TimelineViewerRangeLineClickEvent += KeyFrameSelectorClick;
                // The current SupportsKeyFrames is copied at hookup because
                // OnSupportsKeyFramesChanged only updates a line that is already bound.
                newRangeLine.SupportsKeyFrames = SupportsKeyFrames;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeStartThumb(TimelineViewerRangeSelectorThumb oldStartThumb, TimelineViewerRangeSelectorThumb newStartThumb)
        {
            if (oldStartThumb != null)
            {
                oldStartThumb.DragStarted -= StartThumbDragStarted;
                oldStartThumb.DragCompleted -= StartThumbDragCompleted;
                oldStartThumb.DragDelta -= StartThumbDragDelta;
            }
            if (newStartThumb != null)
            {
                newStartThumb.DragStarted += StartThumbDragStarted;
                newStartThumb.DragCompleted += StartThumbDragCompleted;
                newStartThumb.DragDelta += StartThumbDragDelta;
                // The canvas is bound earlier in OnApplyTemplate, so the tooltip format resource
                // that UpdateStartTip reads is reachable here.
                UpdateStartTip();
            }

        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
            [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        private void InitializeEndThumb(TimelineViewerRangeSelectorThumb oldEndThumb, TimelineViewerRangeSelectorThumb newEndThumb)
        {
            if (oldEndThumb != null)
            {
                oldEndThumb.DragStarted -= EndThumbDragStarted;
                oldEndThumb.DragCompleted -= EndThumbDragCompleted;
                oldEndThumb.DragDelta -= EndThumbDragDelta;
            }
            if (newEndThumb != null)
            {
                newEndThumb.DragStarted += EndThumbDragStarted;
                newEndThumb.DragCompleted += EndThumbDragCompleted;
                newEndThumb.DragDelta += EndThumbDragDelta;
                UpdateEndTip();
            }
        }
        #endregion

        /// <summary>
        /// Order matters: the thumbs are rebuilt first, then interior thumbs are corrected to their
        /// centers, and finally the start and end thumbs and range line are placed from the scale.
        /// </summary>
        private void InitializeTemplateParts()
        {
            SetKeyFrames();
            UpdateKeyFrameThumbPositions();
            SetStartAndEnd();
        }

        #region Updating

        private void CanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Interactor.HandleCanvasSizeChanged(e.NewSize.Width);
        }

        /// <summary>
        /// start and end are thumb center positions, so each thumb's left is its center minus half
        /// its width; for example, start 100 with ThumbWidth 10 gives left 95. Nothing happens
        /// until both thumbs and the line exist.
        /// </summary>
        private void SetRange(double start, double end)
        {
            if ((StartThumb != null) && (EndThumb != null) && (RangeLine != null))
            {
                Canvas.SetLeft(StartThumb, start - (StartThumb.ThumbWidth / 2.0));
                Canvas.SetLeft(EndThumb, end - (EndThumb.ThumbWidth / 2.0));

                UpdateLine(start, end);
                
                UpdateKeyFrameThumbPositions();
            }
        }

        /// <summary>
        /// The line spans between the facing edges of the two thumbs; start 100, end 300 and widths
        /// of 10 give left 105 and width 190. When the thumbs touch or overlap, the width would be
        /// zero or negative, so the previous width is kept.
        /// </summary>
        private void UpdateLine(double start, double end)
        {
            Canvas.SetLeft(RangeLine, start + (StartThumb.ThumbWidth / 2.0));
            var width = end - start - (StartThumb.ThumbWidth / 2.0) - (EndThumb.ThumbWidth / 2.0);
            if (width > 0.0)
            {
	            RangeLine.Width = width;
            }
           
        }

        /// <summary>
        /// Converts time value to a position on the track canvas.
        /// </summary>
        /// <param name="newTime">The time to convert.</param>
        /// <returns>Returns value of the position of time.</returns>
        public double TimeToPos(double newTime)
        {
            // Milliseconds become seconds, the scale maps them, and the result is scaled to the
            // canvas width; if the mapper returns 0.25 for 2.5 s on a 400-wide canvas, 2500 ms
            // lands at 100. Without a scale or canvas the position is 0.
            if ((Scale != null) && (Canvas != null))
            {
                return Scale.Map((double)newTime / (double)1000) * Canvas.Width;
            }
            return 0;
        }

        /// <summary>
        /// Inverse of TimeToPos: the position becomes a fraction of the canvas width, is
        /// inverse-mapped to seconds, then converted to milliseconds. It returns 0 both when the
        /// scale or canvas is missing and when the inverse mapping fails.
        /// </summary>
        internal double PosToTime(double newPos)
        {
            if ((Scale != null) && (Canvas != null))
            {
                double seconds = 0;
                if (Scale.TryInverseMap(newPos / Canvas.Width, out seconds))
                {
                    return seconds * 1000;
                }
            }
            return 0;
        }

        /// <summary>
        /// Snaps a millisecond time to the nearest whole second when it lies within 10 ms of it.
        /// For example, 2995 ms is 2.995 s, rounds to 3 with delta 0.005, and becomes 3000; 2980 ms
        /// has delta 0.02 and is kept.
        /// </summary>
        private static int SnapTime(int time)
        {
            double seconds = (double)time / 1000.0;
    
            //Round to the closest major tick.
            double approxSeconds = Math.Round(seconds, 0);
            double delta = Math.Abs(seconds - approxSeconds);
    
            //If the seconds value is within a hundreth of a major tick then snap it to that value.
            if (delta < 0.01)
            {
                time = (int)(approxSeconds * 1000.0);
            }

            return time;
        }

        /// <summary>
        /// Moves the thumb to the specified position.
        /// </summary>
        /// <param name="thumb">The thumb.</param>
        /// <param name="x">The position to move to.</param>
        /// <param name="keyFrameIndex">The index of the key frame corresponding with the thumb.</param>
        internal void MoveThumb(TimelineViewerRangeSelectorThumb thumb, double x, int keyFrameIndex)
        {
            // x is the thumb's proposed left edge, so half the width is added to convert its
            // center. The time is truncated to whole milliseconds and snapped, then mapped back so
            // the thumb sits exactly on the snapped time.
            int time = (int)PosToTime(x + (thumb.ThumbWidth / 2));
            time = SnapTime(time);
            var thumbPos = TimeToPos(time);

            Canvas.SetLeft(thumb, thumbPos - (thumb.ThumbWidth / 2));
            // The line is rebuilt from the current centers of both end thumbs, because either of
            // them may be the thumb being moved.
            UpdateLine(Canvas.GetLeft(StartThumb) + (StartThumb.ThumbWidth / 2.0),Canvas.GetLeft(EndThumb) + (EndThumb.ThumbWidth / 2.0));
            // The key frame is replaced rather than edited and keeps its Value; keyFrameIndex must
            // be a valid index into InternalKeyFrames.
            TimelineKeyFrameData newKF = new TimelineKeyFrameData(time, InternalKeyFrames[keyFrameIndex].Value);
            InternalKeyFrames[keyFrameIndex] = newKF;
            // Publishes a copy of the edited key frames through KeyFrames without triggering a
            // rebuild of the thumbs mid-drag.
            SetKeyFramesProperty();

            // The floating label shows the snapped time in seconds in the current culture, just to
            // the right of the thumb.
            DraggingValueText.Text = (time / 1000.0).ToString(CultureInfo.CurrentCulture); 
            Canvas.SetLeft(DraggingValueText, Canvas.GetLeft(thumb) + thumb.ThumbWidth);

            // Raised on every move, carrying the pre-drag snapshot as OldRange and a fresh copy of
            // the current key frames as NewRange.
            RaiseRangeChanging();
        }

        private void StartThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Interactor.HandleStartThumbDragDelta(e.HorizontalChange);
        }

        /// <summary>
        /// Ends a drag: the label is always hidden. If a drag was active, a moved thumb raises
        /// RangeChanged and an unmoved one reports a click, then the drag state is cleared.
        /// </summary>
        internal void CompleteThumb()
        {
            DraggingValueText.Visibility = System.Windows.Visibility.Collapsed;

            if (DraggingThumb != null)
            {
                if (Moved)
                {
                    RaiseRangeChanged();
                }
                else
                {
                    RaiseTimelineThumbClick();
                }
                DraggingThumb = null;
            }
        }

        private void StartThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            Interactor.HandleStartThumbDragCompleted();
        }

        /// <summary>
        /// The old range is snapshotted before any movement so OldRange in later events reflects
        /// the pre-drag state. The label is sized using StartThumb's dimensions whichever thumb is
        /// dragged.
        /// </summary>
        internal void StartMovingThumb(TimelineViewerRangeSelectorThumb thumb, int keyFrameIndex)
        {
            Moved = false;
            UpdateOldRange();
            DraggingThumb = thumb;
            DraggingValueText.Text = (InternalKeyFrames[keyFrameIndex].Time / 1000.0).ToString(CultureInfo.CurrentCulture);
            DraggingValueText.Visibility = System.Windows.Visibility.Visible;

            Canvas.SetLeft(DraggingValueText, Canvas.GetLeft(thumb) + StartThumb.ThumbWidth);
            Canvas.SetTop(DraggingValueText, Canvas.GetTop(thumb) + StartThumb.ThumbHeight / 2);
        }

        private void StartThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Interactor.HandleStartThumbDragStarted();
        }

        private void EndThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Interactor.HandleEndThumbDragDelta(e.HorizontalChange);
        }

        private void EndThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            Interactor.HandleEndThumbDragCompleted();
        }

        private void EndThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Interactor.HandleEndThumbDragStarted();
        }

        #endregion

        #region Keyframe Methods

        private void KeyframeThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            Interactor.HandleKeyframeThumbDragDelta(e.HorizontalChange);
        }

        private void KeyframeThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            Interactor.HandleKeyframeThumbDragCompleted();
        }

        private void KeyframeThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Interactor.HandleKeyframeThumbDragStarted(sender);
        }

        internal void RaiseRangeChanged()
        {
            var eventArgs = CreateRangeChangedEventArgs();
            OnRangeChangedEvent(eventArgs);
        }

        private void RaiseRangeChanging()
        {
            var eventArgs = CreateRangeChangedEventArgs();
            OnRangeChangingEvent(eventArgs);
        }

        /// <summary>
        /// Reports the key-frame index of the released thumb: 0 for the start, the last index for
        /// the end, and the KeyframeThumbs position plus one for interior thumbs. CurrentTime is
        /// read from the thumb's left edge, not its center.
        /// </summary>
        private void RaiseTimelineThumbClick()
        {
            TimelineThumbClickEventArgs eventArgs = new TimelineThumbClickEventArgs();

            if (DraggingThumb == StartThumb)
            {
                eventArgs.KeyFrameIndex = 0;
            }
            else if (DraggingThumb == EndThumb)
            {
                eventArgs.KeyFrameIndex = InternalKeyFrames.Count - 1;
            }
            else
            {
                eventArgs.KeyFrameIndex = KeyframeThumbs.IndexOf(DraggingThumb) + 1;
            }

            eventArgs.CurrentTime = (int)PosToTime(Canvas.GetLeft(DraggingThumb));
            eventArgs.Thumb = DraggingThumb;
            eventArgs.OriginalEventArgs = DraggingThumb.OriginalEventArgs;

            OnTimelineThumbClickEvent(eventArgs);
        }

        /// <summary>
        /// Each key frame is copied into a new collection, so handlers hold a NewRange that later
        /// drags don't alter. OldRange is the shared _oldRange object, whose collection is replaced
        /// at the next drag start.
        /// </summary>
        private TimelineRangeChangedEventArgs CreateRangeChangedEventArgs()
        {
            var eventArgs = new TimelineRangeChangedEventArgs();
            eventArgs.OldRange = _oldRange;

            eventArgs.NewRange = new TimelineData();
            eventArgs.NewRange.KeyFrames = new Collection<TimelineKeyFrameData>();
            foreach (TimelineKeyFrameData kf in InternalKeyFrames)
            {
                TimelineKeyFrameData newKF = new TimelineKeyFrameData(kf.Time, kf.Value);
                eventArgs.NewRange.KeyFrames.Add(newKF);
            }
            return eventArgs;
        }

        internal void ClearStartTip()
        {
            if (StartThumb != null)
            {
                // An empty string replaces the tooltip content rather than removing the tooltip
                // setting.
                System.Windows.Controls.ToolTipService.SetToolTip(StartThumb, string.Empty);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Silverlight compatibility")]
        internal void UpdateStartTip()
        {
            if ((StartThumb != null) && (InternalKeyFrames != null))
            {
                if (InternalKeyFrames.Count > 0)
                {
                    var time = InternalKeyFrames[0].Time / 1000.0;
                    // The tooltip format comes from the canvas resource ThumbToolTipFormat, with
                    // the time in seconds as argument 0 and the key frame's value as argument 1.
                    // When the resource is absent, only the time is shown.
                    var toolTipFormat = (string)Canvas.Resources["ThumbToolTipFormat"];
                    var tip = string.Format(CultureInfo.CurrentCulture, toolTipFormat ?? "{0}", time.ToString(CultureInfo.CurrentCulture), InternalKeyFrames[0].Value.ToString());
                    System.Windows.Controls.ToolTipService.SetToolTip(StartThumb, tip);
                    AssignThumbValue(StartThumb, 0);
                }
            }
        }

        /// <summary>
        /// The runtime type of the first key frame's Value decides how every thumb's value is
        /// assigned: strings are passed as text, Colors as Color, and any other type leaves
        /// thumb.Value unchanged.
        /// </summary>
        private void AssignThumbValue(TimelineViewerRangeSelectorThumb thumb, int index)
        {
            if (InternalKeyFrames[0].Value.GetType() == typeof(string))
            {
                thumb.Value = InternalKeyFrames[index].Value.ToString();
            }
            else if (InternalKeyFrames[0].Value.GetType() == typeof(System.Windows.Media.Color))
            {
                thumb.Value = (System.Windows.Media.Color)InternalKeyFrames[index].Value;
            }
        }

        internal void ClearEndTip()
        {
            System.Windows.Controls.ToolTipService.SetToolTip(EndThumb, string.Empty);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Silverlight compatibility")]
        internal void UpdateEndTip()
        {
            if ((EndThumb != null) && (InternalKeyFrames != null))
            {
                if (InternalKeyFrames.Count > 0)
                {
                    // The end thumb always shows the last key frame, whatever the total count.
                    int count = InternalKeyFrames.Count;
                    var time = InternalKeyFrames[count - 1].Time / 1000.0;
                    var toolTipFormat = (string)Canvas.Resources["ThumbToolTipFormat"];
                    var tip = string.Format(CultureInfo.CurrentCulture, toolTipFormat, time.ToString(CultureInfo.CurrentCulture), InternalKeyFrames[count - 1].Value.ToString());
                    System.Windows.Controls.ToolTipService.SetToolTip(EndThumb, tip);
                    AssignThumbValue(EndThumb, count-1);
                }
            }
        }

        internal void ClearKeyframeTips()
        {
            if (InternalKeyFrames != null && InternalKeyFrames.Count > 0)
            {
                foreach (TimelineViewerRangeSelectorThumb thumb in KeyframeThumbs)
                {
                    System.Windows.Controls.ToolTipService.SetToolTip(thumb, string.Empty);
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Silverlight compatibility")]
        internal void UpdateKeyframeTips()
        {
            if (InternalKeyFrames != null && InternalKeyFrames.Count > 0)
            {
                int count = 0;
                // count runs from 0, so thumb i takes key frame i + 1, skipping the start key
                // frame; this relies on there being one interior thumb per interior key frame.
                foreach (TimelineViewerRangeSelectorThumb thumb in KeyframeThumbs)
                {
                    var time = InternalKeyFrames[count + 1].Time / 1000.0;
                    var toolTipFormat = (string)Canvas.Resources["ThumbToolTipFormat"];
                    var tip = string.Format(CultureInfo.CurrentCulture, toolTipFormat, time.ToString(CultureInfo.CurrentCulture), InternalKeyFrames[count + 1].Value.ToString());
                    System.Windows.Controls.ToolTipService.SetToolTip(thumb, tip);
                    AssignThumbValue(thumb, count + 1);
                    count++;
                }
            }
        }

        #endregion

        #region Events

        public event EventHandler<TimelineThumbClickEventArgs> TimelineThumbClickEvent;
        /// <summary>
        /// CompareExchange with null for both arguments only reads the delegate field atomically
        /// into a local, so the handler list invoked can't change between the null check and the
        /// call.
        /// </summary>
        protected virtual void OnTimelineThumbClickEvent(TimelineThumbClickEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var handler = Interlocked.CompareExchange(ref TimelineThumbClickEvent, null, null);
            if(!ReferenceEquals(handler, null))
            {
                handler(this,e);
            }
        }

        public event EventHandler<TimelineRangeChangedEventArgs> RangeChangedEvent;
        protected virtual void OnRangeChangedEvent(TimelineRangeChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var handler = Interlocked.CompareExchange(ref RangeChangedEvent, null, null);
            if(!ReferenceEquals(handler, null))
            {
                handler(this,e);
            }
        }

        public event EventHandler<TimelineRangeChangedEventArgs> RangeChangingEvent;
        protected virtual void OnRangeChangingEvent(TimelineRangeChangedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var handler = Interlocked.CompareExchange(ref RangeChangingEvent, null, null);
            if(!ReferenceEquals(handler, null))
            {
                handler(this,e);
            }
        }

        /// <summary>
        /// Passes the clicked range from the range line to the interactor, which decides whether
        /// and where to add a key frame.
        /// </summary>
        private void KeyFrameSelectorClick(object sender, TimelineViewerRangeLineClickEventArgs e)
        {
            Interactor.HandleKeyFrameSelectorClick(e.Range);
        }
        #endregion
        
        #region Internal stuff

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Thumb is owned by control.")]
        internal void MakeKeyframeThumb(double x, int index)
        {
            TimelineViewerRangeSelectorThumb thumb = new TimelineViewerRangeSelectorThumb();

	        // The blue brush sets interior key-frame thumbs apart from the template's start and
	        // end thumbs.
	        thumb.ThumbBrush = new SolidColorBrush(Colors.Blue);
            thumb.DragStarted += KeyframeThumbDragStarted;
            thumb.DragCompleted += KeyframeThumbDragCompleted;
            thumb.DragDelta += KeyframeThumbDragDelta;
            System.Windows.Controls.ToolTipService.SetPlacement(thumb, PlacementMode.Bottom);

            Canvas.SetTop(thumb, TopOffset);
            Canvas.SetLeft(thumb, x);
            var startIndex = Canvas.Children.IndexOf(StartThumb);
            Canvas.Children.Insert(startIndex - index + 1, thumb);
            KeyframeThumbs.Insert(index-1, thumb);
        }

        /// <summary>
        /// Walks forward in time order: the start thumb leads to the first interior thumb, or to
        /// the end thumb when there are none, and the last interior thumb leads to the end thumb.
        /// </summary>
        internal TimelineViewerRangeSelectorThumb NextThumb(TimelineViewerRangeSelectorThumb currentThumb)
        {
            if (currentThumb == StartThumb)
            {
                if (KeyframeThumbs.Count > 0)
                {
                    return KeyframeThumbs[0];
                }
                return EndThumb;
            }
            int index = KeyframeThumbs.IndexOf(currentThumb);
            if (index == KeyframeThumbs.Count - 1)
            {
                return EndThumb;
            }
            return KeyframeThumbs[index+1];
        }

        /// <summary>
        /// The mirror of NextThumb: the end thumb leads back to the last interior thumb, or to the
        /// start thumb when there are none, and the first interior thumb leads to the start thumb.
        /// </summary>
        internal TimelineViewerRangeSelectorThumb PreviousThumb(TimelineViewerRangeSelectorThumb currentThumb)
        {
            if (currentThumb == EndThumb)
            {
                if (KeyframeThumbs.Count > 0)
                {
                    return KeyframeThumbs[KeyframeThumbs.Count - 1];
                }
                return StartThumb;
            }
            int index = KeyframeThumbs.IndexOf(currentThumb);
            if (index == 0)
            {
                return StartThumb;
            }
            return KeyframeThumbs[index - 1];
        }

        /// <summary>
        /// Copies each key frame into a new collection, so the snapshot is unaffected when
        /// MoveThumb replaces entries in InternalKeyFrames.
        /// </summary>
        internal void UpdateOldRange()
        {
            _oldRange.KeyFrames = new Collection<TimelineKeyFrameData>();
            foreach (TimelineKeyFrameData kf in InternalKeyFrames)
            {
                TimelineKeyFrameData newKF = new TimelineKeyFrameData(kf.Time, kf.Value);
                _oldRange.KeyFrames.Add(newKF);
            }
        }

        internal void UpdateKeyFrameThumbPositions()
        {
            if (KeyframeThumbs != null && InternalKeyFrames != null)
            {
                // Runs only when the interior thumbs match the interior key frames and at least
                // one exists. The loop skips index 0 and stops before the last, so with 4 key
                // frames only i = 1 and 2 are placed, each thumb centered on its time.
                if (KeyframeThumbs.Count > 0 && KeyframeThumbs.Count == InternalKeyFrames.Count - 2)
                {
                    for (int i = 0; i < InternalKeyFrames.Count - 1; i++)
                    {
                        //Check for start time.
                        if (i != 0)
                        {
                            double pos = TimeToPos(InternalKeyFrames[i].Time);
                            Canvas.SetLeft(KeyframeThumbs[i-1], pos - (KeyframeThumbs[i-1].ThumbWidth / 2.0));
                        }
                    }
                }
            }
        }

        #endregion

        #region DependencyProperty callbacks
        /// <summary>
        /// Skipped while the start thumb itself is dragged. If the new start lies past the current
        /// end center, the end is pulled to the start, so the range never inverts.
        /// </summary>
        private void StartTimeChanged(int newStartTime)
        {
                if ((StartThumb != null) && (EndThumb != null))
                {
                    if (DraggingThumb != StartThumb)
                    {
                        var start = TimeToPos(newStartTime);
                        var end = Canvas.GetLeft(EndThumb) + (EndThumb.ThumbWidth / 2.0);
                        if (start > end)
                        {
                            end = start;
                        }
                        SetRange(start, end);
                    }
                }
        }

        /// <summary>
        /// Unlike the start, this is skipped during any drag. The start is kept, and an end that
        /// falls before it is raised to equal it; for example, start 200 and a new end of 150 give
        /// end 200.
        /// </summary>
        private void EndTimeChanged(int newEndTime)
        {
                if ((StartThumb != null) && (EndThumb != null))
                {
                    if (DraggingThumb == null)
                    {
                        var end = TimeToPos(newEndTime);
                        var start = Canvas.GetLeft(StartThumb) + (StartThumb.ThumbWidth / 2.0);
                        if (start > end)
                        {
                            end = start;
                        }
                        SetRange(start, end);
                    }
                }
        }

        private void StartValueChanged()
        {
            UpdateStartTip();
        }

        private void EndValueChanged()
        {
            UpdateEndTip();
        }

        /// <summary>
        /// The start is read from KeyFrames and the end from InternalKeyFrames; both must be
        /// non-empty here, since the first and last entries are indexed directly.
        /// </summary>
        private void SetStartAndEnd()
        {
            if (KeyFrames != null)
            {
                double startPos = TimeToPos(KeyFrames[0].Time);
                double endPos = TimeToPos(InternalKeyFrames[InternalKeyFrames.Count-1].Time);
                SetRange(startPos, endPos);
            }
        }

        /// <summary>
        /// Rescaling re-places both end thumbs, and SetRange in turn repositions every interior
        /// thumb.
        /// </summary>
        private void OnScaleChanged()
        {
           SetStartAndEnd();
        }

        /// <summary>
        /// Rebuilds all key-frame thumbs from the public KeyFrames, and does nothing until the
        /// canvas exists. Old interior thumbs are removed from the canvas and their drag handlers
        /// detached before the lists are cleared. The copy goes into a new collection, so drags
        /// never modify the caller's collection.
        /// </summary>
        private void SetKeyFrames()
        {
            if (Canvas != null)
            {
                //Remove the thumbs
                foreach (TimelineViewerRangeSelectorThumb thumb in KeyframeThumbs)
                {
                    Canvas.Children.Remove(thumb);
                }

                //Remove the thumb events.
                foreach (TimelineViewerRangeSelectorThumb thumb in KeyframeThumbs)
                {
                    thumb.DragStarted -= KeyframeThumbDragStarted;
                    thumb.DragCompleted -= KeyframeThumbDragCompleted;
                    thumb.DragDelta -= KeyframeThumbDragDelta;
                }

                KeyframeThumbs.Clear();
                InternalKeyFrames.Clear();

                if(KeyFrames != null)
                {
                    InternalKeyFrames = new Collection<TimelineKeyFrameData>();
                    foreach (var kf in KeyFrames)
                    {
                        InternalKeyFrames.Add(kf);
                    }
                    //Loop through to setup and insert the Thumbs.
                    for (int i = 0; i < InternalKeyFrames.Count; i++)
                    {
                        //setup the start thumb.
                        if (i == 0)
                        {
                            // The first key frame drives the start thumb. With a single key frame
                            // only this branch runs, so the end thumb is not moved by the loop.
                            StartTimeChanged(KeyFrames[i].Time);
                        }
                        //setup the end thumb.
                        else if (i == InternalKeyFrames.Count - 1)
                        {
                            EndTimeChanged(KeyFrames[i].Time);
                        }
                        else
                        {
                            //Setup the keyframe.
                            double time = KeyFrames[i].Time;
                            double pos = TimeToPos(time);
                            // pos is the thumb's center but is used as its left edge here;
                            // UpdateKeyFrameThumbPositions below shifts it by half the width.
                            MakeKeyframeThumb(pos, i);
                        }
                    }

                    // Tooltips are refreshed only after all thumbs exist, because
                    // UpdateKeyframeTips walks KeyframeThumbs and pairs each thumb with key frame
                    // i + 1.
                    StartValueChanged();
                    EndValueChanged();
                    UpdateKeyframeTips();
                    UpdateKeyFrameThumbPositions();
                }
            }
        }

        /// <summary>
        /// Writes coming from SetKeyFramesProperty are ignored; only outside assignments rebuild
        /// the thumbs.
        /// </summary>
        private void OnKeyFramesChanged()
        {
            if (_settingKeyFrameProperty)
                return;
            SetKeyFrames();
        }

        internal void SetKeyFramesProperty()
        {
            // Don't want to do KeyFrames = new Collection because the default value will call a shim and then SetKeyFrames() wasting cpu
            _settingKeyFrameProperty = true;
            // A new collection reference makes the dependency property register a change. Copying
            // through a List keeps later edits to InternalKeyFrames from showing up in the
            // published KeyFrames.
            KeyFrames = new Collection<TimelineKeyFrameData>(new List<TimelineKeyFrameData>(InternalKeyFrames));
            _settingKeyFrameProperty = false;
        }

        /// <summary>
        /// Only a bound range line is updated; a line bound later gets the value in
        /// InitializeRangeLine.
        /// </summary>
        private void OnSupportsKeyFramesChanged()
        {
            if (RangeLine != null)
            {
                RangeLine.SupportsKeyFrames = SupportsKeyFrames;
            }
        }
        #endregion
    }
}
