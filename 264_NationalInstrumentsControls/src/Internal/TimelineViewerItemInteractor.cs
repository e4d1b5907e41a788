/*
 * Lays out one timeline item's track and thumbs, moves thumbs as they are dragged, and inserts new
 * key frames. Every drag runs as start, delta, completed. The start handler clears tips and calls
 * StartMovingThumb with the key frame index that the thumb stands for: 0 for the start thumb, the
 * last index for the end thumb, and the position in KeyframeThumbs plus one for middle thumbs.
 * Delta handlers act only while that same thumb is DraggingThumb, and they refuse moves that would
 * carry a thumb past its neighbour, which keeps the thumbs in time order. Completion refreshes
 * tips and calls CompleteThumb.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
namespace NationalInstruments.Controls.Internal
{
    /// <summary>
/// Provides a way to build, maintain, and coordinate temporary information about user interactions with a TimelineViewerItem during callbacks triggered by user interaction or external data updates.
/// </summary>
	internal class TimelineViewerItemInteractor
	{
    
    /// <summary>
/// Initializes a new instance of the TimelineViewerItemInteractor class.
/// </summary>
/// <param name="target">
/// Target TimelineViewerItem control.
/// </param>
        public TimelineViewerItemInteractor(TimelineViewerItem target)
        {
            this._target = target;
        }
        private TimelineViewerItem _target;
        public void HandleCanvasSizeChanged(double newWidth)
        {
            // update thumbs, tracks
            if (_target.StartThumb != null && _target.EndThumb != null && _target.RangeLine != null && _target.Track != null)
            {
                // assuming all thumbs have same height
                double height = _target.StartThumb.ThumbHeight;

                // update track length
                _target.Track.X2 = newWidth;
                // Centres the track on the thumbs. With a thumb height of 20, the track runs at y
                // = 5 + 10 = 15 across the new width, matching thumbs placed at top 5. This layout
                // waits until all four template parts exist.
                _target.Track.Y1 = 5 + (height * 0.5);
                _target.Track.Y2 = 5 + (height * 0.5);

                // update start and end thumb locations
                Canvas.SetTop(_target.StartThumb, 5);
                Canvas.SetTop(_target.EndThumb, 5);
                Canvas.SetTop(_target.RangeLine, 5);
            }
            // Key frame thumbs get the same top of 5 even if the other parts are still missing.
            if (_target.KeyframeThumbs != null)
            {
                foreach (TimelineViewerRangeSelectorThumb thumb in _target.KeyframeThumbs)
                {
                    Canvas.SetTop(thumb, 5);
                }
            }
        }

        public void HandleStartThumbDragStarted()
        {
            _target.ClearStartTip();
            _target.StartMovingThumb(_target.StartThumb, 0);
        }
        /// <summary>
        /// The new left position is accepted only if it stays right of minus half the thumb width
        /// and if its left minus half width stays below the same measure for the thumb returned by
        /// NextThumb. Moved is set on every delta during this drag, even when the move is refused.
        /// </summary>
        public void HandleStartThumbDragDelta(double horizontalChange)
        {
            if (_target.DraggingThumb == _target.StartThumb)
            {
                _target.Moved = true;
                double left = Canvas.GetLeft(_target.StartThumb);
                left += horizontalChange;
                if (left > -(_target.StartThumb.ThumbWidth / 2))
                {
                    TimelineViewerRangeSelectorThumb previousThumb = _target.NextThumb(_target.StartThumb);
                    if (((left - (_target.StartThumb.ThumbWidth / 2))) < (Canvas.GetLeft(previousThumb) - (previousThumb.ThumbWidth / 2)))
                    {
                        _target.MoveThumb(_target.StartThumb, left, 0);
                    }
                }
            }
        }
        public void HandleStartThumbDragCompleted()
        {
            _target.UpdateStartTip();
            _target.UpdateEndTip();
            _target.CompleteThumb();
        }

        public void HandleEndThumbDragStarted()
        {
            _target.ClearEndTip();
            // Count - 1 ties the end thumb to the last internal key frame.
            _target.StartMovingThumb(_target.EndThumb, _target.InternalKeyFrames.Count - 1);
        }
        /// <summary>
        /// The end thumb is only required to stay right of the thumb returned by PreviousThumb;
        /// positions are compared as left minus half width.
        /// </summary>
        public void HandleEndThumbDragDelta(double horizontalChange)
        {
            if (_target.DraggingThumb == _target.EndThumb)
            {
                _target.Moved = true;
                double left = Canvas.GetLeft(_target.EndThumb);
                left += horizontalChange;
                TimelineViewerRangeSelectorThumb previousThumb = _target.PreviousThumb(_target.DraggingThumb);
                if (((left - (_target.DraggingThumb.ThumbWidth / 2))) > (Canvas.GetLeft(previousThumb) - (previousThumb.ThumbWidth / 2)))
                {
                    _target.MoveThumb(_target.EndThumb, left, _target.InternalKeyFrames.Count - 1);
                }
            }
        }
        public void HandleEndThumbDragCompleted()
        {
            _target.UpdateEndTip();
            _target.CompleteThumb();
        }

        /// <summary>
        /// sender must be a TimelineViewerRangeSelectorThumb, or the cast throws. One is added to
        /// its position because internal key frame 0 belongs to the start thumb.
        /// </summary>
        public void HandleKeyframeThumbDragStarted(object sender)
        {
            TimelineViewerRangeSelectorThumb thumb = (TimelineViewerRangeSelectorThumb)sender;
            _target.ClearKeyframeTips();
            _target.StartMovingThumb(thumb, _target.KeyframeThumbs.IndexOf(thumb) + 1);
        }
        /// <summary>
        /// A middle thumb must stay strictly between the thumbs returned by NextThumb and
        /// PreviousThumb, and right of minus half its own width.
        /// </summary>
        public void HandleKeyframeThumbDragDelta(double horizontalChange)
        {
            if (_target.KeyframeThumbs.Contains(_target.DraggingThumb))
            {
                _target.Moved = true;
                double left = Canvas.GetLeft(_target.DraggingThumb);
                left += horizontalChange;
                if (left > -(_target.DraggingThumb.ThumbWidth / 2))
                {
                    TimelineViewerRangeSelectorThumb nextThumb = _target.NextThumb(_target.DraggingThumb);
                    TimelineViewerRangeSelectorThumb previousThumb = _target.PreviousThumb(_target.DraggingThumb);
                    if (((left - (_target.DraggingThumb.ThumbWidth / 2))) < (Canvas.GetLeft(nextThumb) - (nextThumb.ThumbWidth / 2)) &&
                        ((left - (_target.DraggingThumb.ThumbWidth / 2))) > (Canvas.GetLeft(previousThumb) - (previousThumb.ThumbWidth / 2)))
                    {
                        _target.MoveThumb(_target.DraggingThumb, left, _target.KeyframeThumbs.IndexOf(_target.DraggingThumb) + 1);
                    }
                }
            }
        }
        public void HandleKeyframeThumbDragCompleted()
        {
            _target.UpdateKeyframeTips();
            _target.CompleteThumb();
        }

        /// <summary>
        /// Adds a key frame where the range line was clicked. The click offset plus half the start
        /// thumb width gives the canvas position, which is converted to time, truncated to an int
        /// and offset by the first key frame's time. UpdateOldRange runs before the list is
        /// changed.
        /// </summary>
        public void HandleKeyFrameSelectorClick(double range)
        {
            _target.UpdateOldRange();
            double pos = range + (_target.StartThumb.ThumbWidth/2);
            int time = (int)_target.PosToTime(pos) + _target.KeyFrames[0].Time;
            int count = _target.InternalKeyFrames.Count;
            int index = 0;
            // Picks the first internal key frame later than the new time, capped at Count - 1, so
            // the new frame always lands before the last one. With times 0, 100, 200 and a click
            // at 150, index 2 is chosen and the times become 0, 100, 150, 200.
            for (; index < count - 1; index++)
            {
                if (_target.InternalKeyFrames[index].Time > time)
                {
                    break;
                }
            }
            TimelineKeyFrameData keyFrame = new TimelineKeyFrameData(time, null);
            _target.InternalKeyFrames.Insert(index, keyFrame);
            _target.SetKeyFramesProperty();
            _target.MakeKeyframeThumb(pos, index);
            _target.RaiseRangeChanged();
        }
	}
}
