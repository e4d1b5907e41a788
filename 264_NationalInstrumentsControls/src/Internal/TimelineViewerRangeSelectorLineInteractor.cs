/*
 * Shows the key frame selector over a range line once the pointer has rested on the line for 250
 * ms. Mouse enter starts a DispatcherTimer whose Tick reaches DisplayRangeSelector through a weak
 * listener. Mouse move keeps KeyframeSelectorX current, so the selector is placed at the latest
 * pointer x when the timer fires. Mouse leave cancels a pending timer. A click on the selector
 * reports the selector's centre x as the click position on the range line.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
/// Provides a way to build, maintain, and coordinate temporary information about user interactions with a TimelineViewerRangeSelectorLine during callbacks triggered by user interaction or external data updates.
/// </summary>
	internal class TimelineViewerRangeSelectorLineInteractor
	{
    
    /// <summary>
/// Initializes a new instance of the TimelineViewerRangeSelectorLineInteractor class.
/// </summary>
/// <param name="target">
/// Target TimelineViewerRangeSelectorLine control.
/// </param>
        public TimelineViewerRangeSelectorLineInteractor(TimelineViewerRangeSelectorLine target)
        {
            this._target = target;
        }
        private TimelineViewerRangeSelectorLine _target;
        private DispatcherTimer _keyframeSelectorDelay;
        private IWeakEventListener<DispatcherTimer> _privateBackingFieldForProperty_DispatcherTimerTickListener;
    	/// <summary>
    	/// Creates the weak Tick listener on first read, so a single listener wraps
    	/// DisplayRangeSelector for the rest of this interactor's life; the setter stores only a
    	/// different instance.
    	/// </summary>
    	private IWeakEventListener<DispatcherTimer> DispatcherTimerTickListener
		{
			get
			{
                if (ReferenceEquals(this._privateBackingFieldForProperty_DispatcherTimerTickListener, null))
                {
                    this.DispatcherTimerTickListener = WeakEvent.CreateDispatcherTimerTickListener(new EventHandler<EventArgs>(this.DisplayRangeSelector));
                }
                return this._privateBackingFieldForProperty_DispatcherTimerTickListener;
			}
			set
			{
                if (!EqualityComparer<IWeakEventListener<DispatcherTimer>>.Default.Equals(this._privateBackingFieldForProperty_DispatcherTimerTickListener, value))
				{
					this._privateBackingFieldForProperty_DispatcherTimerTickListener = value;
				}
			}
		}
        internal double KeyframeSelectorX { get; set; }

        public void HandleRangeLineMouseEnter(double x)
        {
            if (!_target.SupportsKeyFrames)
            {
                return;
            }

            bool hasReference = false;
            // Walks up the visual tree from the grid. The selector is armed only when the line
            // sits under the application's main window, so it is not armed while the line is
            // detached from it.
            for (DependencyObject parent = _target.Grid; parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent == (DependencyObject)Application.Current.MainWindow)
                {
                    hasReference = true;
                }
            }

            if (!hasReference)
            {
                return;
            }

            this.KeyframeSelectorX = x;
            // A timer that is already pending keeps running, so repeated enter events do not
            // restart the delay.
            if (_keyframeSelectorDelay == null)
            {
                _keyframeSelectorDelay = new DispatcherTimer();
                _keyframeSelectorDelay.Interval = TimeSpan.FromMilliseconds(250);
                DispatcherTimerTickListener.Add(_keyframeSelectorDelay);
                _keyframeSelectorDelay.Start();
            }
        }
        public void HandleRangeLineMouseMove(double x)
        {
            this.KeyframeSelectorX = x;
        }
        
        public void HandleRangeLineMouseLeave()
        {
            if (!_target.SupportsKeyFrames)
            {
                return;
            }

            // The timer is stopped and set to null, so a later Tick finds _keyframeSelectorDelay
            // null in DisplayRangeSelector and does not show the selector after the pointer has
            // left.
            if (_keyframeSelectorDelay != null)
            {
                _keyframeSelectorDelay.Stop();
                DispatcherTimerTickListener.Remove(_keyframeSelectorDelay);
                _keyframeSelectorDelay = null;
            }
        }
        public void HandleKeyframeSelectorMouseLeave()
        {
            // The selector is hidden by opacity only and keeps its place in the layout.
            _target.KeyFrameSelector.Opacity = 0;
        }
        public void HandleKeyframeSelectorClick()
        {
            TimelineViewerRangeLineClickEventArgs args = new TimelineViewerRangeLineClickEventArgs();
            // Left margin plus half the width gives the selector's centre, which undoes the
            // half-width shift applied when it was placed.
            args.Range = _target.KeyFrameSelector.Margin.Left + (_target.KeyFrameSelector.ActualWidth / 2);
            _target.RaiseRangeLineClick(args);
        }

        /// <summary>
        /// Clearing the timer on its first tick makes the delay fire only once. The margin centres
        /// the selector on KeyframeSelectorX and vertically in the grid: a 20-wide, 10-high
        /// selector at x = 100 in a 30-high grid gets margin (90, 10, 0, 0).
        /// </summary>
        private void DisplayRangeSelector(object sender, EventArgs e)
        {
            if (_keyframeSelectorDelay != null)
            {
                _keyframeSelectorDelay.Stop();
                _keyframeSelectorDelay = null;

                if (_target.KeyFrameSelector != null)
                {
                    _target.KeyFrameSelector.Opacity = 1;
                    var range = this.KeyframeSelectorX;
                    var keyFrameSelectorWidth = _target.KeyFrameSelector.ActualWidth;
                    var keyFrameSelectorHeight = _target.KeyFrameSelector.ActualHeight;
                    var upperBorderSize = _target.Grid.ActualHeight;
                    _target.KeyFrameSelector.Margin = new Thickness(range - keyFrameSelectorWidth / 2, 
                    upperBorderSize / 2 - keyFrameSelectorHeight / 2, 
                    0, 0);
                }
            }
        }
	}
}
