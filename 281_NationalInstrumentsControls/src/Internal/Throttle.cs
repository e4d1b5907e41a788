/*
 * Turns a burst of events into a single handler call. Each incoming event replaces the stored
 * sender and arguments and starts the timer if it is idle. When the timer ticks, it stops, and the
 * handler runs once with the most recent pair. MouseEvent uses a 10 ms DispatcherTimer. Event
 * accepts any ITimerAdapter, and the tick is subscribed through a weak event listener.
 */
using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Internal
{
    internal static class Throttle
    {
        public static MouseEventHandler MouseEvent(EventHandler<MouseEventArgs> eventHandler)
        {
            // The generic throttled handler is wrapped as a MouseEventHandler so it can be
            // attached to WPF mouse events.
            return new MouseEventHandler(Event(eventHandler, new DispatcherTimerAdapter()));
        }

        internal static EventHandler<TEventArgs> Event<TEventArgs>(EventHandler<TEventArgs> eventHandler, ITimerAdapter timerAdapter) where TEventArgs : EventArgs
        {
            return new EventHandler<TEventArgs>(new Throttler<TEventArgs>(eventHandler, timerAdapter).OnUnthrottledEvent);
        }

        private sealed class Throttler<TEventArgs> where TEventArgs : EventArgs
        {
            private readonly ITimerAdapter _throttleTimer;
            private readonly EventHandler<TEventArgs> _eventHandler;
            private Pair<object, TEventArgs> _lastSenderAndArgs;

            public Throttler(EventHandler<TEventArgs> eventHandler, ITimerAdapter throttleTimer)
            {
                _eventHandler = eventHandler;
                _throttleTimer = throttleTimer;
                _throttleTimer.RegisterForTick(OnThrottleTimerTick);
            }

            public void OnUnthrottledEvent(object sender, TEventArgs e)
            {
                // Example: three mouse moves that arrive within one interval result in a single
                // call carrying only the third event's sender and arguments.
                _lastSenderAndArgs = Create.Pair<object, TEventArgs>(sender, e);
                if (!_throttleTimer.IsEnabled)
                {
                    _throttleTimer.IsEnabled = true;
                }
            }

            private void OnThrottleTimerTick(object sender, EventArgs eventArgs)
            {
                // The timer is stopped first so that the next event starts a new interval. The
                // stored pair is reset so its arguments are not held after delivery.
                _throttleTimer.IsEnabled = false;
                var senderAndArgs = _lastSenderAndArgs;
                _lastSenderAndArgs = default(Pair<object, TEventArgs>);
                _eventHandler(senderAndArgs.Item1, senderAndArgs.Item2);
            }
        }

        internal interface ITimerAdapter
        {
            bool IsEnabled { get; set; }
            void RegisterForTick(EventHandler<EventArgs> eventHandler);
        }

        private sealed class DispatcherTimerAdapter : ITimerAdapter
        {
            /// <summary>
            /// Ticks at Input priority every 10 ms while enabled, which is the throttling window.
            /// </summary>
            private readonly DispatcherTimer _timer = new DispatcherTimer(DispatcherPriority.Input)
            {
                Interval = TimeSpan.FromMilliseconds(10)
            };

            private IWeakEventListener<DispatcherTimer> _timerTickListener;

            public bool IsEnabled
            {
                get { return _timer.IsEnabled; }
                set { _timer.IsEnabled = value; }
            }

            public void RegisterForTick(EventHandler<EventArgs> eventHandler)
            {
                // The listener is kept in a field, so it stays reachable for as long as the
                // adapter does.
                _timerTickListener = WeakEvent.CreateDispatcherTimerTickListener(eventHandler);
                _timerTickListener.Add(_timer);
            }
        }
    }
}
