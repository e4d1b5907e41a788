/*
 * Lets the user drag a graph child by pressing, moving and releasing the left mouse button on a
 * render target inside a graph's plot area. GetMouseCallbacks supplies the render-target options
 * that make the target hit-testable, place it above the plots and route its mouse events into this
 * helper. A press captures the mouse and records the offset between the pointer and the child's
 * starting position. Each move reports the pointer plus that offset through the OnDragMove
 * delegate, a release reports the final point and then calls OnDragComplete, and a cancel reports
 * the starting position again. While the render target is loaded, the input, focus, drag-and-drop,
 * touch, stylus and manipulation events it receives are re-raised on the parent content element.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Manages the drag rendering target and the drag operation.
    /// </summary>
    internal sealed class GraphChildDragHelper
    {
        /// <summary>
        /// Content element that every routed event forwarded by Handler is re-raised on.
        /// </summary>
        private readonly FrameworkContentElement _parent;
        /// <summary>
        /// Opaque value passed unchanged to the start and move delegates so one callback pair can
        /// serve several dragged children.
        /// </summary>
        private readonly object _context;
        private readonly GetTargetScreenStart _getTargetScreenStart;
        private readonly OnDragMove _onDragMove;
        private readonly OnDragComplete _onDragComplete;
        private bool _isDragEnabled;
        /// <summary>
        /// Graph whose plot-area coordinates every mouse position is measured in; replacing it
        /// cancels any drag in progress.
        /// </summary>
        private IQueryableGraph _target;
        /// <summary>
        /// Element holding mouse capture for the current drag; non-null exactly while a drag is in
        /// progress, so IsDragging reads it directly.
        /// </summary>
        private FrameworkElement _element;
        /// <summary>
        /// Pointer position in plot-area coordinates at the moment of the press.
        /// </summary>
        private Point _mouseStart;
        /// <summary>
        /// Vector from the pointer to the child's starting position, kept constant for the whole
        /// drag so the child keeps its grab point under the cursor. Example: pointer at (10,20) and
        /// child start at (4,5) give (-6,-15), so a later pointer at (30,40) reports (24,25).
        /// </summary>
        private Vector _targetOffset;

        /// <summary>
        /// Builds a helper with no completion callback; a release then only reports the final
        /// position.
        /// </summary>
        internal GraphChildDragHelper(FrameworkContentElement parent, GetTargetScreenStart getTargetScreenStart, OnDragMove onDragMove, object context) : this(parent, getTargetScreenStart, onDragMove, null, context)
        {
        }

        /// <summary>
        /// Delegates are stored as given; a null completion delegate is tolerated because
        /// MouseLeftButtonUp checks it, while the start and move delegates are called without
        /// checks once a drag starts.
        /// </summary>
        internal GraphChildDragHelper(FrameworkContentElement parent, GetTargetScreenStart getTargetScreenStart, OnDragMove onDragMove, OnDragComplete onDragComplete, object context)
        {
            _parent = parent;
            _context = context;
            _getTargetScreenStart = getTargetScreenStart;
            _onDragMove = onDragMove;
            _onDragComplete = onDragComplete;
        }

        /// <summary>
        /// Each call wraps MouseMove in a new throttled handler, so every returned option array has
        /// its own throttle; the button and capture handlers are not throttled, so presses,
        /// releases and capture loss are seen at once.
        /// </summary>
        internal RenderTargetOption[] GetMouseCallbacks()
        {
            var throttledMouseMove = Throttle.MouseEvent(MouseMove);
            return new RenderTargetOption[]
            {
                // Set background for default plot area.
                RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Stroke, Brushes.Transparent),
                RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, Brushes.Transparent),

                // Ensure proper z-ordering.
                RenderTargetOption.CreateSetting(RenderTargetOptionsSetting.GraphLayerPosition, GraphLayerPosition.AbovePlots),

                // Attach to wanted mouse events.
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.Loaded, UIElementLoaded),
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.Unloaded, UIElementUnloaded),
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.MouseLeftButtonDown, (sender, e) => MouseLeftButtonDown(sender, (MouseButtonEventArgs)e)),
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.MouseLeftButtonUp, (sender, e) => MouseLeftButtonUp(sender, (MouseButtonEventArgs)e)),
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.LostMouseCapture, (sender, e) => LostMouseCapture(sender, (MouseEventArgs)e)),
                RenderTargetOption.CreateEvent(RenderTargetOptionsEvent.MouseMove, (sender, e) => throttledMouseMove(sender, (MouseEventArgs)e)),
            };
        }

        internal bool IsDragging
        {
            get
            {
                return _element != null;
            }
        }

        /// <summary>
        /// Safe to call when idle: it does nothing unless a drag is active.
        /// </summary>
        internal void CancelDrag()
        {
            if (IsDragging)
            {
                // The field is cleared before releasing capture because ReleaseMouseCapture raises
                // LostMouseCapture synchronously, which calls CancelDrag again; with IsDragging
                // already false that second call does nothing instead of reporting twice.
                var element = _element;
                _element = null;
                ReleaseMouse(element);

                // Pointer start plus offset equals the position returned by the start delegate
                // when the drag began, so the child is moved back to where it was. In the example
                // above this reports (4,5) whatever the pointer position now is.
                var currentScreenStart = _mouseStart + _targetOffset;
                _onDragMove(currentScreenStart, _context);
            }
        }

        internal IQueryableGraph Target
        {
            get
            {
                return _target;
            }
            // The comparison is by reference, so assigning the same graph again keeps a drag
            // alive; any other value, including null, ends it. This keeps the rule that
            // MouseMove's Target is the same non-null graph used at the press.
            set
            {
                if (_target != value)
                {
                    _target = value;
                    CancelDrag();
                }
            }
        }

        internal bool IsDragEnabled
        {
            get
            {
                return _isDragEnabled;
            }
            // Only a change from enabled to disabled cancels a running drag; enabling, or
            // disabling when already disabled, just stores the flag.
            set
            {
                if (_isDragEnabled && !value)
                {
                    CancelDrag();
                }
                _isDragEnabled = value;
            }
        }

        /// <summary>
        /// A drag starts only when none is running, a target graph is set and dragging is enabled.
        /// </summary>
        private void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsDragging && Target != null && _isDragEnabled)
            {
                var element = (FrameworkElement)sender;
                // An element that already has capture is accepted as is; if capture cannot be
                // taken the press is ignored and not marked handled.
                if (element.IsMouseCaptured || element.CaptureMouse())
                {
                    _mouseStart = Target.GetPlotAreaPosition(e);

                    // The caller maps the pointer position to the dragged child's current
                    // position; only the difference is kept, in _targetOffset.
                    var targetStart = _getTargetScreenStart(_mouseStart, _context);

                    _targetOffset = targetStart - _mouseStart;

                    // Focus is requested so keyboard input goes to the render target during the
                    // drag; its result is not checked and does not block the drag.
                    element.Focus();
                    // Setting the element last marks the drag as started only after the start
                    // position and offset are known.
                    _element = element;
                    // Marking the press handled keeps other handlers from treating it as their own
                    // click; the forwarding handlers still see it because they are registered for
                    // handled events too.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Reached through the throttle, and called directly by the release handler; when no drag
        /// is active it leaves the event unhandled.
        /// </summary>
        private void MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDragging)
            {
                // Target needs no null check here because setting it to a different value, null
                // included, cancels the drag first.
                var currentClient = Target.GetPlotAreaPosition(e);

                var currentScreenStart = currentClient + _targetOffset;

                _onDragMove(currentScreenStart, _context);
                e.Handled = true;
            }
        }

        private void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release with no drag running, such as one after a cancel, passes through
            // untouched.
            if (IsDragging)
            {
                // Applies the release point directly, since the throttle may still hold back the
                // latest moves.
                MouseMove(sender, e);
                var element = _element;
                // Cleared before the capture is released so that the resulting LostMouseCapture
                // finds no drag and does not snap the child back to its start.
                _element = null;
                e.Handled = true;
                ReleaseMouse(element);
                // The completion callback runs only for a drag that ends with a release, never for
                // a cancel.
                if (_onDragComplete != null)
                {
                    _onDragComplete();
                }
            }
        }

        /// <summary>
        /// Capture taken away by anything other than this helper's own release, such as another
        /// element capturing the mouse, ends the drag and restores the start position.
        /// </summary>
        private void LostMouseCapture(object sender, MouseEventArgs e)
        {
            CancelDrag();
        }

        /// <summary>
        /// Releases only when the element really holds capture, so a cancel after capture has
        /// already been lost does not try to release it again.
        /// </summary>
        private static void ReleaseMouse(FrameworkElement element)
        {
            if (element.IsMouseCaptured)
            {
                element.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Re-raises the same event arguments on the parent content element so its own handlers
        /// observe input on the render target.
        /// </summary>
        private void Handler(object sender, RoutedEventArgs e)
        {
            _parent.RaiseEvent(e);
        }

        private void UIElementLoaded(object sender, EventArgs e)
        {
            // A sender that is not a UIElement is ignored, since routed handlers can only be
            // attached to UIElement instances here.
            var rtObject = sender as UIElement;
            if (rtObject == null)
            {
                return;
            }
            // Each AddHandler below passes true for handledEventsToo, so events are forwarded even
            // after they are marked handled, including the mouse button and move events this
            // helper handles itself. The same delegate instance serves every event.
            var handler = new RoutedEventHandler(Handler);
            rtObject.AddHandler(UIElement.DragEnterEvent, handler, true);
            rtObject.AddHandler(UIElement.DragLeaveEvent, handler, true);
            rtObject.AddHandler(UIElement.DragOverEvent, handler, true);
            rtObject.AddHandler(UIElement.DropEvent, handler, true);
            rtObject.AddHandler(UIElement.GiveFeedbackEvent, handler, true);
            rtObject.AddHandler(UIElement.GotFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.GotKeyboardFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.GotMouseCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.GotStylusCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.GotTouchCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.KeyDownEvent, handler, true);
            rtObject.AddHandler(UIElement.KeyUpEvent, handler, true);
            rtObject.AddHandler(UIElement.LostFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.LostKeyboardFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.LostMouseCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.LostStylusCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.LostTouchCaptureEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationBoundaryFeedbackEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationCompletedEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationDeltaEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationInertiaStartingEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationStartedEvent, handler, true);
            rtObject.AddHandler(UIElement.ManipulationStartingEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseDownEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseEnterEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseLeaveEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseLeftButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseLeftButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseRightButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseRightButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseUpEvent, handler, true);
            rtObject.AddHandler(UIElement.MouseWheelEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewDragEnterEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewDragLeaveEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewDragOverEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewDropEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewGiveFeedbackEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewGotKeyboardFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewKeyDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewKeyUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewLostKeyboardFocusEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseLeftButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseRightButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseRightButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewMouseWheelEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewQueryContinueDragEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusInAirMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusInRangeEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusOutOfRangeEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusSystemGestureEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewStylusUpEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewTextInputEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewTouchDownEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewTouchMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.PreviewTouchUpEvent, handler, true);
            rtObject.AddHandler(UIElement.QueryContinueDragEvent, handler, true);
            rtObject.AddHandler(UIElement.QueryCursorEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusButtonDownEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusButtonUpEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusDownEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusEnterEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusInAirMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusInRangeEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusLeaveEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusOutOfRangeEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusSystemGestureEvent, handler, true);
            rtObject.AddHandler(UIElement.StylusUpEvent, handler, true);
            rtObject.AddHandler(UIElement.TextInputEvent, handler, true);
            rtObject.AddHandler(UIElement.TouchDownEvent, handler, true);
            rtObject.AddHandler(UIElement.TouchEnterEvent, handler, true);
            rtObject.AddHandler(UIElement.TouchLeaveEvent, handler, true);
            rtObject.AddHandler(UIElement.TouchMoveEvent, handler, true);
            rtObject.AddHandler(UIElement.TouchUpEvent, handler, true);
        }

        private void UIElementUnloaded(object sender, EventArgs e)
        {
            // Mirrors UIElementLoaded: it accepts only UIElement senders and detaches the same set
            // of routed events.
            var rtObject = sender as UIElement;
            if (rtObject == null)
            {
                return;
            }
            // A fresh delegate still matches the one added at load, because delegates with the
            // same target object and method compare equal, so RemoveHandler finds and removes the
            // earlier registration.
            var handler = new RoutedEventHandler(Handler);
            rtObject.RemoveHandler(UIElement.DragEnterEvent, handler);
            rtObject.RemoveHandler(UIElement.DragLeaveEvent, handler);
            rtObject.RemoveHandler(UIElement.DragOverEvent, handler);
            rtObject.RemoveHandler(UIElement.DropEvent, handler);
            rtObject.RemoveHandler(UIElement.GiveFeedbackEvent, handler);
            rtObject.RemoveHandler(UIElement.GotFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.GotKeyboardFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.GotMouseCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.GotStylusCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.GotTouchCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.KeyDownEvent, handler);
            rtObject.RemoveHandler(UIElement.KeyUpEvent, handler);
            rtObject.RemoveHandler(UIElement.LostFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.LostKeyboardFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.LostMouseCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.LostStylusCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.LostTouchCaptureEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationBoundaryFeedbackEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationCompletedEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationDeltaEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationInertiaStartingEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationStartedEvent, handler);
            rtObject.RemoveHandler(UIElement.ManipulationStartingEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseDownEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseEnterEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseLeaveEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseLeftButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseLeftButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseRightButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseRightButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseUpEvent, handler);
            rtObject.RemoveHandler(UIElement.MouseWheelEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewDragEnterEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewDragLeaveEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewDragOverEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewDropEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewGiveFeedbackEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewGotKeyboardFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewKeyDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewKeyUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewLostKeyboardFocusEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseLeftButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseRightButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseRightButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewMouseWheelEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewQueryContinueDragEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusInAirMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusInRangeEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusOutOfRangeEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusSystemGestureEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewStylusUpEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewTextInputEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewTouchDownEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewTouchMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.PreviewTouchUpEvent, handler);
            rtObject.RemoveHandler(UIElement.QueryContinueDragEvent, handler);
            rtObject.RemoveHandler(UIElement.QueryCursorEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusButtonDownEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusButtonUpEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusDownEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusEnterEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusInAirMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusInRangeEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusLeaveEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusOutOfRangeEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusSystemGestureEvent, handler);
            rtObject.RemoveHandler(UIElement.StylusUpEvent, handler);
            rtObject.RemoveHandler(UIElement.TextInputEvent, handler);
            rtObject.RemoveHandler(UIElement.TouchDownEvent, handler);
            rtObject.RemoveHandler(UIElement.TouchEnterEvent, handler);
            rtObject.RemoveHandler(UIElement.TouchLeaveEvent, handler);
            rtObject.RemoveHandler(UIElement.TouchMoveEvent, handler);
            rtObject.RemoveHandler(UIElement.TouchUpEvent, handler);
        }

        /// <summary>
        /// Called once at the press with the pointer's plot-area position and the stored context;
        /// it returns the dragged child's current position, which sets the offset for the rest of
        /// the drag.
        /// </summary>
        internal delegate Point GetTargetScreenStart(Point mouseScreenStart, object context);

        /// <summary>
        /// Called with the child's new position on each move and on release, and with the original
        /// start position when a drag is canceled.
        /// </summary>
        internal delegate void OnDragMove(Point targetScreenCurrent, object context);

        /// <summary>
        /// Called with no arguments after the final position of a released drag has been reported
        /// and capture has been released.
        /// </summary>
        internal delegate void OnDragComplete();
    }
}
