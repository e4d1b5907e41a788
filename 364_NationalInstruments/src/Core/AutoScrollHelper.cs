using System;

namespace NationalInstruments.Core
{
    public class AutoScrollHelper
    {
        private PlatformVisual _visual;
        private PlatformDispatcherTimer _timer;
        private readonly Action<SMPoint> _scrollHandler;
        /// <summary>
        /// Timer period in milliseconds. GetAutoScrollAmount also divides by this value, so
        /// changing it changes the scroll speed as well as the tick rate.
        /// </summary>
        private const float TimerInterval = 30;

        //The size of the autoscroll gutter
        public const float AutoScrollGutterSize = 30;

        /// <summary>
        /// Scales to the per-tick maximum in HandleTimer. Example: 900 / 30 = 30, and
        /// GetAutoScrollAmount then scales that again by 1/30 times the gutter depth.
        /// </summary>
        private const float DefaultMaxScroll = 900;

        /// <summary>
        /// Constructs a new AutoScrollHelper.
        /// </summary>
        /// <param name="visual">The visual where the auto scroll should begin, ie at the edges of this visual. In most cases this will be the visual that
        /// wants to scroll its internal contents, ie if you are doing this in a ScrollViewer derivative, this will be the scroll viewer and the scroll handler
        /// will call scrollviewer.ScrollToHorizontalOffset, an example of a bad visual might be a Border 3 nodes higher in the hierarchy.</param>
        /// <param name="scrollHandler">The handler to call with the deltas to scroll, this will usually be something that calls the appropriate ScrollToWhatever on
        /// the relevant visual.</param>
        /// <remarks>The help object is WPF and WinForms compatible, which means you need to do different things for each UI technology. The easiest way to use this
        /// is to do something like:
        /// <code>
        /// _helper = new AutoScrollHelper(visual, scroll =>
        ///                 {
        ///                     this.ScrollToVerticalOffset(scroll.Y);
        ///                     _canvas.Invalidate(null, true);
        ///                 });
        ///                 _helper.Start();
        /// </code>
        /// Note that there is no direct WPF support for timers, therefore there must be some other timer or interact event that causes UIPosition.CurrentMousePosition
        /// to update itself. For WPF scrolling on your scrollviewer make sure that CurrentMousePosition is updated on TimeManager.Tick</remarks>
        public AutoScrollHelper(PlatformVisual visual, Action<SMPoint> scrollHandler)
        {
            _visual = visual;
            _scrollHandler = scrollHandler;
            MaxScroll = DefaultMaxScroll;
        }

        /// <summary>
        /// Gets or sets the max scroll speed. When the mouse is one pixel to the edge of the gutter, this is the amount of scroll that will generate.
        /// When the pointer is at the outer edge of the gutter, this is the scroll amount.
        /// </summary>
        public float MaxScroll
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating if scrolling should occur when the mouse is outside the bounds of the visual.
        /// </summary>
        public bool ScrollWhenOutsideContainer
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the current position of the mouse, so that auto scroll when mouse is not moving.
        /// </summary>
        public UIPosition CurrentPosition
        {
            get;
            set;
        }

        /// <summary>
        /// Starts the timer that causes the auto scroll to happen.
        /// </summary>
        public void Start()
        {
            // No timer is created under test code, so Start does nothing there.
            if (!GlobalTestingState.IsInTestCode)
            {
                Timer = new PlatformDispatcherTimer(
                    TimeSpan.FromMilliseconds(TimerInterval),
                    _visual.Dispatcher,
                    PlatformDispatcherPriority.Input,
                    HandleTimer,
                    true);
            }
        }

        /// <summary>
        /// Stops the timer that causes the auto scroll to happen.
        /// </summary>
        public void Stop()
        {
            // The Timer setter disposes any previous timer, so calling Start twice does not leave
            // an orphaned timer running.
            this.Timer = null;
        }

        private PlatformDispatcherTimer Timer
        {
            get { return _timer; }
            set
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                _timer = value;
            }
        }

        private void HandleTimer(object sender, System.EventArgs e)
        {
            UIPosition currentMouse = UIPosition.GetCurrentMousePosition(_visual);
            // Example with the defaults: max = round(900 / 30) = 30. At the very edge the amount
            // is 30 / 30 * 30 = 30 units per tick.
            SMPoint autoScroll = GetAutoScrollAmount(_visual, currentMouse, (float)Math.Round(MaxScroll / TimerInterval), ScrollWhenOutsideContainer);
            // A zero vector means the pointer is outside the active zone, so the handler is not
            // called.
            if (autoScroll != default(SMPoint))
            {
                _scrollHandler(autoScroll);
            }
        }

        /// <summary>
        /// Gets the amount that should be scrolled given a mouse position, on screen. This function may be useful in scroll-like situations, ie
        /// scrollbar drag, ISynchScrollers dragging, drag-select, open command popups.
        /// </summary>
        /// <param name="visual">The visual in which to calculate auto scolling of.</param>
        /// <param name="mousePosition">The position of the mouse.</param>
        /// <param name="max">The maximum amount to scroll.</param>
        /// <param name="scrollWhenOutsideContainer">Should the scroll amount be returned even though the mouse position is not inside the visual.</param>
        /// <returns>The vector that the owner should scroll.</returns>
        public static SMPoint GetAutoScrollAmount(PlatformVisual visual, UIPosition mousePosition, float max, bool scrollWhenOutsideContainer)
        {
            SMPoint point = mousePosition.GetPosition(visual);

            // A NaN position means the pointer could not be mapped to the visual, so no scroll is
            // produced.
            if (Double.IsNaN(point.X) || Double.IsNaN(point.Y))
            {
                return default(SMPoint);
            }

            var rect = new SMRect(default(SMPoint), new SMSize(visual.Width, visual.Height));
            if (scrollWhenOutsideContainer)
            {
                // The rect grows by half the gutter on every side, so a pointer just outside the visual
                // falls in the zone and the visual's own edge lies mid-gutter.
                rect = rect.Inflated(AutoScrollGutterSize / 2, AutoScrollGutterSize / 2);
            }
            else if (!rect.Contains(point))
            {
                return default(SMPoint);
            }

            // Points beyond the rect are clamped onto its edge, so distance is never negative and
            // scroll speed is capped at max.
            point.X = Math.Max(rect.X, point.X);
            point.Y = Math.Max(rect.Y, point.Y);
            point.X = Math.Min(rect.Right, point.X);
            point.Y = Math.Min(rect.Bottom, point.Y);
            var topDist = Math.Abs(point.Y - rect.Y);
            var bottomDist = Math.Abs(rect.Bottom - point.Y);
            var leftDist = Math.Abs(point.X - rect.X);
            var rightDist = Math.Abs(rect.Right - point.X);

            var which = Math.Min(topDist, Math.Min(bottomDist, Math.Min(leftDist, rightDist)));

            // Anything deeper than the gutter from every edge gets no scroll.
            if (which > AutoScrollGutterSize)
            {
                return default(SMPoint);
            }

            // Speed grows linearly from 0 at the inner edge of the gutter to max at the outer
            // edge. Example: max 30, 10 units from the edge gives 30 / 30 * 20 = 20.
            var amount = max / TimerInterval * (AutoScrollGutterSize - which);

            // Ties, as in a corner, are resolved in the order top, bottom, left, right, so only
            // one axis ever scrolls at a time.
            if (which == topDist)
            {
                return new SMPoint(0, -amount);
            }
            else if (which == bottomDist)
            {
                return new SMPoint(0, amount);
            }
            else if (which == leftDist)
            {
                return new SMPoint(-amount, 0);
            }
            else
            {
                return new SMPoint(amount, 0);
            }
        }
    }
}
