/*
 * Runs a mouse drag for a range selector thumb. Left button down captures the mouse, sets the
 * dragging flag, raises DragStarted and records the start point. Each move while dragging raises
 * DragDelta with the offset since the last recorded point. Button up, or losing capture while
 * dragging, ends the drag and raises DragCompleted.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
namespace NationalInstruments.Controls.Internal
{
    /// <summary>
/// Provides a way to build, maintain, and coordinate temporary information about user interactions with a TimelineViewerRangeSelectorThumb during callbacks triggered by user interaction or external data updates.
/// </summary>
	internal class TimelineViewerRangeSelectorThumbInteractor
	{
    
    /// <summary>
/// Initializes a new instance of the TimelineViewerRangeSelectorThumbInteractor class.
/// </summary>
/// <param name="target">
/// Target TimelineViewerRangeSelectorThumb control.
/// </param>
        public TimelineViewerRangeSelectorThumbInteractor(TimelineViewerRangeSelectorThumb target)
        {
            this._target = target;
        }
        private TimelineViewerRangeSelectorThumb _target;
        private Point _startPosition;
        private bool _dragging;
        /// <summary>
        /// Moves outside the parent's bounds are ignored without updating _startPosition, so the
        /// next move inside bounds reports the whole offset from the last accepted point. Moves
        /// with zero offset raise nothing. Going from (10, 5) to (14, 5) raises a delta of (4, 0).
        /// </summary>
        public void HandleRangeSelectorThumbMouseMove(Point currentPos)
        {
            if (_dragging)
            {
                double left = (currentPos.X - _startPosition.X);
                double top = (currentPos.Y - _startPosition.Y );
                if (currentPos.X < 0 || currentPos.Y < 0 || currentPos.X > ((FrameworkElement)_target.Parent).ActualWidth || currentPos.Y > ((FrameworkElement)_target.Parent).ActualHeight)
                {
                    return;
                }
                if (left != 0 || top != 0)
                {
                    _target.RaiseDragDelta(left, top);
                }
                _startPosition = currentPos;
            }

        }

        /// <summary>
        /// Ends a drag when capture is lost while dragging; if no drag is running, nothing is
        /// raised.
        /// </summary>
        public void HandleRangeSelectorThumbLostCapture()
        {
            if (!_dragging)
            {
                return;
            }
            _dragging = false;
            _target.RaiseDragCompleted(0, 0, false);
        }
        public void HandleRangeSelectorThumbMouseLeftButtonUp(object sender)
        {
            // _dragging is cleared before capture is released, so the lost-capture handling that
            // follows finds it false and does not raise a second DragCompleted.
            _dragging = false;
            ((UIElement)sender).ReleaseMouseCapture();
            _target.RaiseDragCompleted(0, 0, false);
        }
        public void HandleRangeSelectorThumbMouseLeftButtonDown(object sender, Point pos)
        {
            ((UIElement)sender).CaptureMouse();
            _dragging = true;
            _target.RaiseDragStarted(0, 0);
            _startPosition = pos;
        }
	}
}
