/*
 * A horizontal scrubber that shows and changes the playback position of an attached MediaViewer.
 * Position is bound two-way to the viewer's Position, and every position or size change recomputes
 * the width of the first column of the operate-area grid, so that width tracks the fraction of the
 * duration played. A thumb drag records the start position and the playing state on DragStarted,
 * moves Position from the start by the accumulated pixel offset on each DragDelta, then commits or
 * restores it and resumes playback on DragCompleted. A click on the operate area jumps to the
 * clicked point and hands the mouse to the thumb so a drag can follow.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a slider control that can be used to view MediaViewer positions.   
    /// </summary>
    [TemplatePart(Name = "PART_Thumb", Type = typeof(ProgrammaticThumb))]
    [TemplatePart(Name = "PART_OperateAreaRoot", Type = typeof(Grid))]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    public class MediaScrubber : Control
    {
        /// <summary>
        /// Names of the visual states entered by UpdateVisualState; they must match the state names
        /// declared in the control template.
        /// </summary>
        private const string CommonGroupName = "CommonStates";
        private const string NormalStateName = "Normal";
        private const string DisabledStateName = "Disabled";

        /// <summary>Identifies the <see cref="Position"/> dependency property.</summary>
        public static readonly DependencyProperty PositionProperty =
            DependencyProperty.Register(
                "Position",
                typeof(TimeSpan),
                typeof(MediaScrubber),
                new PropertyMetadata(TimeSpan.Zero, PositionChangedShim));

        /// <summary>Identifies the <see cref="MediaViewer"/> dependency property.</summary>
        public static readonly DependencyProperty MediaViewerProperty =
            DependencyProperty.Register(
                "MediaViewer",
                typeof(MediaViewer),
                typeof(MediaScrubber),
                new PropertyMetadata(default(MediaViewer), MediaViewerChangedShim));

        static MediaScrubber()
        {
        }
        #region ctor/dctor
        /// <summary>
        /// Initializes a new instance of the <see cref="MediaScrubber"/> class.
        /// </summary>
        public MediaScrubber()
        {
            // Sets the key used to find the control's default style, then hooks the
            // IsEnabledChanged and SizeChanged handlers through InitializeInstance.
            DefaultStyleKey = typeof(MediaScrubber);
            InitializeInstance();
        }
        #endregion ctor/dctor

        #region privates
        /// <summary>
        /// Template parts, replaced on each OnApplyTemplate; either is null when the template lacks
        /// that part or it has the wrong type.
        /// </summary>
        private Grid _privateBackingFieldForProperty_OperateAreaRoot;
        private ProgrammaticThumb _privateBackingFieldForProperty_Thumb;
        /// <summary>
        /// Position in milliseconds when the current drag began; every drag position is computed
        /// from it, and a cancelled drag restores it.
        /// </summary>
        private double _startPositionMilliseconds;
        /// <summary>
        /// Sum of the HorizontalChange values, in pixels, reported since the current drag began.
        /// </summary>
        private double _cumulativeChange;
        /// <summary>
        /// True when the media was playing as a scrub began, so DragCompleted knows to resume
        /// playback.
        /// </summary>
        private bool _shouldPlayAfterScrub;
        #endregion privates

        #region Template
        /// <summary>Builds the visual tree for the <see cref="T:NationalInstruments.Controls.Primitives.MediaScrubber" /> control when a new template is applied.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The previous parts are kept so their handlers can be detached; without this,
            // reapplying a template would leave handlers on old parts.
            Grid oldOperateAreaRoot = OperateAreaRoot;
            _privateBackingFieldForProperty_OperateAreaRoot = GetTemplateChild("PART_OperateAreaRoot") as Grid;
            InitializeOperateAreaRoot(oldOperateAreaRoot, OperateAreaRoot);
            ProgrammaticThumb oldThumb = Thumb;
            _privateBackingFieldForProperty_Thumb = GetTemplateChild("PART_Thumb") as ProgrammaticThumb;
            InitializeThumb(oldThumb, Thumb);
            // Runs after both fields are set, because the track layout reads OperateAreaRoot and
            // its width.
            InitializeTemplateParts();
        }
        #endregion Template

        #region Clean up (cut & paste)
        /// <summary>
        /// Gets or sets the current position of the MediaScrubber control, expressed as a TimeSpan.
        /// </summary>
        public TimeSpan Position
        {
            get { return (TimeSpan)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        /// <summary>
        /// Routes the static property callback to the instance that changed.
        /// </summary>
        private static void PositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MediaScrubber source = (MediaScrubber)d;
            source.OnPositionChanged();
        }

        /// <summary>
        /// Gets or sets the MediaViewer control from which this MediaScrubber gets the current media position.
        /// </summary>
        public MediaViewer MediaViewer
        {
            get { return (MediaViewer)GetValue(MediaViewerProperty); }
            set { SetValue(MediaViewerProperty, value); }
        }

        private static void MediaViewerChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MediaScrubber source = (MediaScrubber)d;
            source.OnMediaViewerChanged();
        }

        private Grid OperateAreaRoot
        {
            get { return _privateBackingFieldForProperty_OperateAreaRoot; }
        }

        private ProgrammaticThumb Thumb
        {
            get { return _privateBackingFieldForProperty_Thumb; }
        }
        #endregion

        private void InitializeInstance()
        {
            InitPlatformSpecific();
            SizeChanged += OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The track layout depends on the grid's ActualWidth, so it must be recomputed when
            // the control is resized.
            UpdateTrackLayout();
        }

        private void OnPositionChanged()
        {
            UpdateTrackLayout();
        }

        private void OnMediaViewerChanged()
        {
            AttachMediaViewer();
        }

        /// <summary>
        /// Binding Position two-way to the viewer's Position lets playback move the scrubber and
        /// lets a scrub seek the viewer; setting the binding replaces any binding to a previous
        /// viewer.
        /// </summary>
        private void AttachMediaViewer()
        {
            if (MediaViewer != null)
            {
                Binding positionBinding = new Binding("Position")
                {
                    Source = MediaViewer,
                    Mode = BindingMode.TwoWay
                };
                SetBinding(PositionProperty, positionBinding);
            }
            else
            {
                // Without a viewer the position falls back to zero. The binding to an earlier
                // viewer is removed first, so the local value does not reach that viewer.
                BindingOperations.ClearBinding(this, PositionProperty);
                Position = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Converts a pixel offset to milliseconds; with a 60000 ms duration over a 300 px area, 50
        /// px gives 200 * 50 = 10000 ms.
        /// </summary>
        private double MillisecondsFromPixels(double offset)
        {
            return MillisecondsPerPixel * offset;
        }

        private void InitializeTemplateParts()
        {
            UpdateTrackLayout();
            ApplyTemplatePlatformSpecific();
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeThumb(ProgrammaticThumb oldThumb, ProgrammaticThumb newThumb)
        {
            // Handlers are moved from the old thumb to the new one, so a thumb from an earlier
            // template no longer drives Position.
            if (oldThumb != null)
            {
                oldThumb.DragStarted -= HandleThumbDragStarted;
                oldThumb.DragDelta -= HandleThumbDragDelta;
                oldThumb.DragCompleted -= HandleThumbDragCompleted;
            }
            if (newThumb != null)
            {
                newThumb.DragStarted += HandleThumbDragStarted;
                newThumb.DragDelta += HandleThumbDragDelta;
                newThumb.DragCompleted += HandleThumbDragCompleted;
            }
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeOperateAreaRoot(Grid oldOperateAreaRoot, Grid newOperateAreaRoot)
        {
            // Moves the mouse-down handler from the previous grid to the new one; either grid may
            // be null.
            oldOperateAreaRoot.IfNotNull(o => o.MouseLeftButtonDown -= OnOperateAreaMouseDown);
            newOperateAreaRoot.IfNotNull(o => o.MouseLeftButtonDown += OnOperateAreaMouseDown);
        }

        private void HandleThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // A completed drag commits the final offset once more; a cancelled drag puts Position
            // back to where the drag began.
            if (!e.Canceled)
            {
                UpdatePositionFromDrag();
            }
            else
            {
                Position = TimeSpan.FromMilliseconds(_startPositionMilliseconds);
            }

            // Return to pre-scrub Playing state
            if (MediaViewer != null && _shouldPlayAfterScrub)
            {
                MediaViewer.Play();
            }

            // Cleared so the next scrub records the playing state afresh.
            _shouldPlayAfterScrub = false;
        }

        private void HandleThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            // A true value set by an earlier mouse-down on the operate area is kept, because that
            // mouse-down has already paused the media and reading IsPlaying now would lose the
            // pre-scrub state.
            if (MediaViewer != null && !_shouldPlayAfterScrub)
            {
                _shouldPlayAfterScrub = MediaViewer.IsPlaying;
            }
            PauseMedia();

            // Captured after pausing, so the drag starts from the position at which playback
            // stopped.
            _startPositionMilliseconds = Position.TotalMilliseconds;
            _cumulativeChange = 0;
        }

        private void HandleThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            // Offsets are summed and applied to the start position rather than to the current one,
            // so clipping at either end does not shift later moves.
            _cumulativeChange = _cumulativeChange + e.HorizontalChange;
            UpdatePositionFromDrag();
        }

        private void UpdatePositionFromDrag()
        {
            // Example: start 10000 ms, cumulative offset 50 px, 200 ms per pixel gives 10000 +
            // 10000 = 20000 ms before clipping.
            double scrubPosition = _startPositionMilliseconds + MillisecondsFromPixels(_cumulativeChange);
            // Clipped to PositionRange, which runs from 0 to the media duration.
            scrubPosition = PositionRange.Clip(scrubPosition);
            TimeSpan scrubPositionAsTimeSpan = TimeSpan.FromMilliseconds(scrubPosition);
            // Writes only on a real change, so the two-way binding does not push the same position
            // to the viewer again.
            if (Position != scrubPositionAsTimeSpan)
            {
                Position = scrubPositionAsTimeSpan;
            }
        }

        /// <summary>
        /// A click on the track jumps straight to the clicked point and then lets the thumb take
        /// over the mouse, so the same press can continue as a drag.
        /// </summary>
        private void OnOperateAreaMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (MediaViewer != null)
            {
                _shouldPlayAfterScrub = MediaViewer.IsPlaying;
            }
            PauseMedia();

            // X is measured from the grid's left edge, so the left edge maps to 0 ms; with 60000
            // ms over 300 px, a click at X = 150 gives 30000 ms.
            Point mousePosition = e.GetPosition(OperateAreaRoot);
            Position = TimeSpan.FromMilliseconds(MillisecondsFromPixels(mousePosition.X));
            // When the thumb does not take the mouse, no DragCompleted follows to resume playback,
            // so the flag is cleared and the media stays paused.
            if (!Thumb.AttachToMouse(e))
            {
                _shouldPlayAfterScrub = false;
            }
        }

        /// <summary>
        /// Returns 0 for a zero-width area, so input before layout maps to 0 ms instead of dividing
        /// by zero.
        /// </summary>
        private double MillisecondsPerPixel
        {
            get
            {
                if (OperateAreaWidth == 0)
                {
                    return 0;
                }

                return TotalMilliseconds / OperateAreaWidth;
            }
        }

        /// <summary>
        /// Acts only on a grid with exactly three columns: column 0 gets the played width in pixels
        /// and column 2 takes the remaining space as a star column.
        /// </summary>
        private void UpdateTrackLayout()
        {
            if (OperateAreaRoot != null && OperateAreaRoot.ColumnDefinitions != null
                && OperateAreaRoot.ColumnDefinitions.Count == 3)
            {
                // Example: position 15000 ms of a 60000 ms duration over 300 px gives 0.25 * 300 =
                // 75 px for column 0.
                OperateAreaRoot.ColumnDefinitions[0].Width = new GridLength(GetPositionAsPercent() * OperateAreaWidth, GridUnitType.Pixel);
                OperateAreaRoot.ColumnDefinitions[2].Width = new GridLength(1.0, GridUnitType.Star);
            }
        }

        /// <summary>
        /// Returns the played fraction between 0 and 1, and 0 when no duration is known, which
        /// avoids dividing by zero.
        /// </summary>
        private double GetPositionAsPercent()
        {
            if (TotalMilliseconds == 0)
            {
                return 0;
            }

            Range<double> range = PositionRange;
            return (range.Clip(Position.TotalMilliseconds)) / TotalMilliseconds;
        }

        private double OperateAreaWidth
        {
            get 
            {
                return OperateAreaRoot != null ? OperateAreaRoot.ActualWidth : 0;
            }
        }

        /// <summary>
        /// Zero when there is no viewer or when its Duration has no TimeSpan, as with
        /// Duration.Automatic or Duration.Forever.
        /// </summary>
        private double TotalMilliseconds
        {
            get
            {
                if (MediaViewer != null)
                {
                    Duration duration = MediaViewer.Duration;
                    if (duration.HasTimeSpan)
                    {
                        return MediaViewer.Duration.TimeSpan.TotalMilliseconds;
                    }
                }

                return 0;
            }
        }

        private Range<double> PositionRange
        {
            get
            {
                // double.Epsilon keeps the upper end above the lower end of 0 even when no
                // duration is known.
                return Range.Create(0, Math.Max(TotalMilliseconds, double.Epsilon));
            }
        }

        private void PauseMedia()
        {
            if (MediaViewer != null)
            {
                MediaViewer.Pause();
            }
        }

        /// <summary>
        /// Hooks IsEnabledChanged so the Normal and Disabled visual states follow IsEnabled.
        /// </summary>
        private void InitPlatformSpecific()
        {
            IsEnabledChanged += OnIsEnabledChanged;
        }

        private void ApplyTemplatePlatformSpecific()
        {
            // No transitions when a template is applied, so the initial state appears at once.
            UpdateVisualState(false);
        }

        private void OnIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateVisualState(true);
        }

        private void UpdateVisualState(bool useTransitions)
        {
            if (IsEnabled)
            {
                GoToState(NormalStateName, useTransitions);
            }
            else
            {
                GoToState(DisabledStateName, useTransitions);
            }
        }

        private void GoToState(string stateName, bool useTransitions)
        {
            VisualStateManager.GoToState(this, stateName, useTransitions);
        }
    }
}
