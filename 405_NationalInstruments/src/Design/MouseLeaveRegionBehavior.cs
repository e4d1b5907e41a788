using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;

// Written new: no part declares it. Its members are the ones 309's BreakpointProbeControl uses: it collapses an expanded
// probe viewer once the mouse has left the control's region (widened while the viewer's drop-down is open).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Watches, while started, whether the mouse is inside an element's bounds widened by <see cref="ExpandThickness"/>,
    /// and calls the given action when it has left that region.
    /// </summary>
    public class MouseLeaveRegionBehavior
    {
        private static readonly TimeSpan CheckInterval = TimeSpan.FromMilliseconds(100);

        private readonly FrameworkElement _element;
        private readonly Action _mouseLeft;
        private DispatcherTimer _timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="MouseLeaveRegionBehavior"/> class.
        /// </summary>
        /// <param name="element">The element whose region is watched.</param>
        /// <param name="expandThickness">How far the region reaches beyond the element's bounds on each side.</param>
        /// <param name="mouseLeft">Called when the mouse has left the region.</param>
        public MouseLeaveRegionBehavior(FrameworkElement element, SMThickness expandThickness, Action mouseLeft)
        {
            _element = element;
            ExpandThickness = expandThickness;
            _mouseLeft = mouseLeft;
        }

        /// <summary>Gets or sets how far the region reaches beyond the element's bounds on each side.</summary>
        public SMThickness ExpandThickness { get; set; }

        /// <summary>Starts watching the mouse (again, if it was stopped).</summary>
        public void Start()
        {
            if (_timer == null)
            {
                _timer = new DispatcherTimer(CheckInterval, DispatcherPriority.Input, (sender, args) => CheckMousePosition(), _element.Dispatcher);
            }
            _timer.Start();
        }

        /// <summary>Stops watching the mouse.</summary>
        public void Stop()
        {
            _timer?.Stop();
        }

        private void CheckMousePosition()
        {
            if (!_element.IsVisible)
            {
                return;
            }
            var position = Mouse.GetPosition(_element);
            var region = new Rect(
                -ExpandThickness.Left,
                -ExpandThickness.Top,
                _element.ActualWidth + ExpandThickness.Left + ExpandThickness.Right,
                _element.ActualHeight + ExpandThickness.Top + ExpandThickness.Bottom);
            if (!region.Contains(position))
            {
                _mouseLeft?.Invoke();
            }
        }
    }
}
