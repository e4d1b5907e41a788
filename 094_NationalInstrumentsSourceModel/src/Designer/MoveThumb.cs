/*
 * A templated control that turns left-button drags into DragStarted, DragDelta and DragCompleted
 * events, and raises DeleteRequested on a shift-press. A press captures the mouse and records its
 * position relative to the topmost UIElement ancestor. Mouse moves only store the latest position,
 * and a DispatcherTimer at the frame-rate interval turns it into a delta since the previous tick.
 * A release or a loss of capture ends the drag through FinishDrag, which stops the timer.
 * HardSelected switches the template between the HardSelected and SoftSelected visual states.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// These state names must match the states defined in the control template, since
    /// UpdateSelectedState moves to them by name.
    /// </summary>
    [TemplateVisualState(Name = "HardSelected", GroupName = "CommonStates")]
    [TemplateVisualState(Name = "SoftSelected", GroupName = "CommonStates")]
    public class MoveThumb : Control
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(MoveThumb), new PropertyMetadata(null));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Brush), typeof(MoveThumb), new PropertyMetadata(null));
        /// <summary>
        /// The change callback keeps the visual state in step whenever HardSelected is set.
        /// </summary>
        public static readonly DependencyProperty HardSelectedProperty = DependencyProperty.Register("HardSelected", typeof(bool), typeof(MoveThumb), new PropertyMetadata(false, OnSelectedChanged));

        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragCompletedEventHandler DragCompleted;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragDeltaEventHandler DragDelta;
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragStartedEventHandler DragStarted;
        /// <summary>
        /// Occurs when the move thumb is shift + clicked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<EventArgs> DeleteRequested;

        /// <summary>
        /// True from a successful press until FinishDrag, and it gates move tracking and timer
        /// deltas.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Position at the last timer tick, not at the press, so each DragDelta is incremental.
        /// </summary>
        private Point _startPosition;
        private Point _lastMovePosition;
        /// <summary>
        /// Topmost UIElement ancestor, the coordinate space for all drag positions.
        /// </summary>
        private UIElement _rootParent;
        /// <summary>
        /// Exists only during a drag. It is created on press and stopped and cleared in FinishDrag.
        /// </summary>
        private DispatcherTimer _dragTimer;

        public MoveThumb()
        {
            // Derived classes overwrite this key so that they pick up their own default style.
            DefaultStyleKey = typeof(MoveThumb);
            IsHitTestVisible = true;
            MouseLeftButtonDown += HandleMouseLeftButtonDown;
            MouseLeftButtonUp += HandleMouseLeftButtonUp;
            MouseMove += HandleMouseMove;
            LostMouseCapture += HandleLostMouseCapture;
        }

        public MoveThumb(Color fill, Color stroke) : this()
        {
            Fill = new SolidColorBrush(fill);
            Stroke = new SolidColorBrush(stroke);
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public bool HardSelected
        {
            get { return (bool)GetValue(HardSelectedProperty); }
            set { SetValue(HardSelectedProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The state is applied again once the template exists, because a HardSelected value
            // set earlier had no template states to move to.
            UpdateSelectedState();
        }

        private void OnDragTimer(object sender, EventArgs e)
        {
            // Example: start (10,10) and last move (14,9) give deltas 4 and -1, and start becomes
            // (14,9); a later tick with no movement gives zero deltas and raises nothing. Without
            // DragDelta subscribers the start is not advanced, so a late subscriber's first delta
            // spans back to the press.
            if (_dragging && DragDelta != null)
            {
                Point currPosition = _lastMovePosition;
                double deltaX = currPosition.X - _startPosition.X;
                double deltaY = currPosition.Y - _startPosition.Y;
                if (deltaX != 0 || deltaY != 0)
                {
                    DragDeltaEventArgs args = new DragDeltaEventArgs(deltaX, deltaY);
                    DragDelta(this, args);
                }
                _startPosition = currPosition;
            }
        }

        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            // Moves are marked handled even when no drag is active.
            DesignerUIHelpers.SetHandled(e, true);
            if (_dragging)
            {
                DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
                // Measuring against the root keeps positions independent of the thumb's own
                // location, which can change during the drag.
                _lastMovePosition = e.GetPosition(_rootParent);
            }
        }

        private void HandleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A shift-press with a DeleteRequested subscriber only requests deletion and
                // starts no drag; with no subscriber, a shift-press drags normally.
                if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0 && DeleteRequested != null)
                {
                    EventArgs args = new EventArgs();
                    DeleteRequested(this, args);
                }
                else
                {
                    e.Handled = true;
                    // If CaptureMouse throws the caught ArgumentException, _dragging stays false
                    // and no timer starts, so the press has no further effect.
                    CaptureMouse();
                    _dragging = true;
                    
                    // This must be after espousing ourselves as the active capture.  Otherwise the local    
                    // version will be null
                    DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
        
                    if (DragStarted != null)
                    {
                        // This isn't summing the deltas, so fill in with zero       
                        DragStartedEventArgs args = new DragStartedEventArgs(0, 0);
                        DragStarted(this, args);
                    }
                    // Climbs parents while they are UIElements; a thumb with no such parent uses
                    // itself as the root.
                    UIElement parentElement = VisualTreeWalker.GetParent(this).Visual as UIElement;
                    _rootParent = this;
                    while (parentElement != null)
                    {
                        _rootParent = parentElement;
                        parentElement = VisualTreeWalker.GetParent(parentElement).Visual as UIElement;
                    }
                    _startPosition = e.GetPosition(_rootParent);
                    _lastMovePosition = _startPosition;
                    _dragTimer = new DispatcherTimer();
                    // One tick per frame interval means DragDelta is raised at most once per tick,
                    // however many move events arrive in between.
                    _dragTimer.Interval = UIHelpers.FrameRateTimerSpan;
                    _dragTimer.Tick += OnDragTimer;
                    _dragTimer.Start();
                }
            }
            catch (ArgumentException exception)
            {
                // If the active event is null Silverlight can throw an ArgumentException here that breaks the next mouse event from being processed.
                System.Diagnostics.Debug.WriteLine("Error calling CaptureMouse from MoveThumb on MouseLeftButtonDown: " + exception);
            }
        }

        private void HandleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DesignerUIHelpers.PlatformRecordMouseEvent(this, e);
            // FinishDrag is called either way and does nothing when no drag is active.
            if (_dragging)
            {
                e.Handled = true;
            }
            FinishDrag();
        }

        /// <summary>
        /// Ends the drag when capture is lost to another element or window as well as on a normal
        /// release.
        /// </summary>
        private void HandleLostMouseCapture(object sender, MouseEventArgs e)
        {
            FinishDrag();
        }

        private void FinishDrag()
        {
            if (_dragging)
            {
                // Cleared first because ReleaseMouseCapture below raises LostMouseCapture, which
                // re-enters FinishDrag; with the flag already false that call does nothing and
                // DragCompleted fires only once.
                _dragging = false;
                if (_dragTimer != null)
                {
                    _dragTimer.Stop();
                    _dragTimer = null;
                }
                ReleaseMouseCapture();
                if (DragCompleted != null)
                {
                    // This isn't summing the deltas, so fill in with zero
                    DragCompletedEventArgs args = new DragCompletedEventArgs(0, 0, false);
                    DragCompleted(this, args);
                }
            }
        }

        /// <summary>
        /// A static callback is required for dependency property metadata, so the instance is
        /// recovered from d.
        /// </summary>
        private static void OnSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((MoveThumb)d).UpdateSelectedState();
        }

        private void UpdateSelectedState()
        {
            // Passing true lets the template play any transitions it defines between the two
            // states.
            VisualStateManager.GoToState(this, HardSelected ? "HardSelected" : "SoftSelected", true);
        }
    }

    /// <summary>
    /// Behaves exactly like MoveThumb but has its own DefaultStyleKey, so it is drawn by a separate
    /// default style.
    /// </summary>
    public class EdgeMoveThumb : MoveThumb
    {
        public EdgeMoveThumb()
        {
            DefaultStyleKey = typeof(EdgeMoveThumb);
        }
    }
}
