/*
 * Turns left-button presses and mouse moves into drag events, in the manner of WPF's Thumb. A
 * press captures the mouse and raises DragStarted. Each move while dragging raises DragDelta with
 * the offset since the previous move, and the release raises DragCompleted with the total offset
 * from the press point. _dragging, _originalPos and _lastPos carry the drag between these
 * handlers. Losing capture, unloading or calling CancelDrag ends a drag early and reports it as
 * canceled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ShellControls 
{
    /// <summary>NIThumb</summary>
    public class NIThumb : Control
    {
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragStartedEventHandler DragStarted;

        /// <summary>
        /// True only between a successful capture on left press and the release, cancel or capture
        /// loss that ends the drag.
        /// </summary>
        private bool _dragging;
        /// <summary>
        /// Press position in thumb coordinates; DragCompleted totals are measured from it.
        /// </summary>
        private Point _originalPos;
        /// <summary>
        /// Position of the last reported move. DragDelta is measured from it, and CancelDrag uses
        /// it as the end point because it has no mouse event to read.
        /// </summary>
        private Point _lastPos;

        /// <summary>NIThumb</summary>
        public NIThumb()
        {
            Unloaded += OnUnloaded;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            //if we were unloaded in the middle of a drag, cancel it.
            CancelDrag();
        }

        private void NotifyDragStarted(double horizontalOffset, double verticalOffset)
        {
            DragStartedEventHandler handler = DragStarted;
            if (handler != null)
                handler(this, new DragStartedEventArgs(horizontalOffset, verticalOffset));
        }

        /// <summary>NIThumb</summary>
        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            // ReleaseMouseCapture in the release and cancel paths also lands here. _dragging is
            // cleared before those calls, so this branch runs only when capture is taken away
            // mid-drag.
            if (_dragging)
                CancelDrag();
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragCompletedEventHandler DragCompleted;

        private void NotifyDragCompleted(double horizontalChange, double verticalChange, bool canceled)
        {
            DragCompletedEventHandler handler = DragCompleted;
            if (handler != null)
                handler(this, new DragCompletedEventArgs(horizontalChange, verticalChange, canceled));
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event DragDeltaEventHandler DragDelta;

        private void NotifyDragDelta(double horizontalChange, double verticalChange)
        {
            DragDeltaEventHandler handler = DragDelta;
            if (handler != null)
                handler(this, new DragDeltaEventArgs(horizontalChange, verticalChange));
        }

        /// <summary>NIThumb</summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // If capture fails, no drag begins, so the later moves and release are ignored.
            if (CaptureMouse())
            {
                _lastPos = _originalPos = e.GetPosition(this);
                _dragging = true;
                Point pos = e.GetPosition(this);
                // DragStarted receives the press point itself; for example, a press at (4, 10)
                // reports offsets 4 and 10.
                NotifyDragStarted(pos.X, pos.Y);
            }
            
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>NIThumb</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_dragging)
            {
                Point pos = e.GetPosition(this);
                // Moves that leave the position unchanged raise no DragDelta. After a press at (4,
                // 10), moves to (6, 10) and then (9, 12) report (2, 0) and then (3, 2).
                if (pos != _lastPos)
                {
                    NotifyDragDelta(pos.X - _lastPos.X, pos.Y - _lastPos.Y);
                    _lastPos = pos;
                }
            }
            base.OnMouseMove(e);
        }

        /// <summary>NIThumb</summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (_dragging)
            {
                _dragging = false;
                ReleaseMouseCapture();
                Point pos = e.GetPosition(this);
                // Continuing that example, a release at (9, 12) reports (5, 2), the sum of the
                // deltas.
                NotifyDragCompleted(pos.X - _originalPos.X, pos.Y - _originalPos.Y, false);
            }
            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>NIThumb</summary>
        public void CancelDrag()
        {
            if (_dragging)
            {
                // The event fires while IsDragging is still true. Clearing _dragging before
                // ReleaseMouseCapture stops OnLostMouseCapture from cancelling a second time.
                NotifyDragCompleted(_lastPos.X - _originalPos.X, _lastPos.Y - _originalPos.Y, true);
                _dragging = false;
                ReleaseMouseCapture();
            }
        }

        /// <summary>NIThumb</summary>
        public bool IsDragging
        {
            get
            { return _dragging; }
        }
    }
}
