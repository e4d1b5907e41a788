using System;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
    /// <summary>
    /// Provides an optimized timer that only has a single <see cref="DispatcherTimer"/> underneath.
    /// BE WARNED: This only works on same-threaded operations.  DO NOT try to access the timer across multiple threads,
    /// and DO NOT register the handler delegate on one thread using a class-level instance of the timer
    /// that was created by another thread!  It is BEST to keep a STATIC member reference to this timer.
    /// </summary>
    internal class UniversalTimer
    {
        /// <summary>
        /// One slot per handler index. The handler is pending while Interval is above zero.
        /// </summary>
        private class HandlerData
        {
            /// <summary>
            /// Held weakly so registration does not keep the handler alive. Dead entries are
            /// cleared on the next tick.
            /// </summary>
            internal WeakReference Handler; 
            /// <summary>
            /// Milliseconds, clamped to Int16.MaxValue (32767) by Start.
            /// </summary>
            internal short Interval; 
            /// <summary>
            /// Reused by Start(int). It is zero until an interval is first given, so that call then
            /// leaves the handler disabled.
            /// </summary>
            internal short LastInterval; 
            internal DateTime StartTime; 
        }

        // Declare a delegate used to handle timer ticks
        internal delegate void TickHandler(UniversalTimer timer);

        /// <summary>
        /// Handler slot indices; each must be below HandlerTypeCount. No index is range-checked, so
        /// others throw IndexOutOfRangeException.
        /// </summary>
        internal const int Caret = 0;
        internal const int EditorViewMouseSelection = 1;
        internal const int EditorViewMouseHover = 2;
        internal const int DescriptionTip = 3;
        internal const int UserInterfaceUpdate = 4;
        internal const int DelimiterHighlightUpdate = 5;
        internal const int HandlerTypeCount = 6;

        private HandlerData[] handlers;
        /// <summary>
        /// Nonzero while a tick is being processed. Start and Stop called from inside a handler
        /// skip reprocessing, because the running loop reschedules.
        /// </summary>
        private int processingCount;
        private DispatcherTimer timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="UniversalTimer"/> class.
        /// </summary>
        public UniversalTimer()
        {
            this.Create();
        }
        
        /// <summary>
        /// Create the DispatcherTimer and HandlerData objects.
        /// </summary>
        private void Create()
        {
            this.timer = new DispatcherTimer();
            this.timer.Tick += this.OnTimerTick;

            handlers = new HandlerData[HandlerTypeCount];
            for (int i = 0; i < HandlerTypeCount; i++)
            {
                var hd = new HandlerData();
                handlers[i] = hd;
            }
        }

        /// <summary>
        /// Indicates if the handler is enabled and will be fired when its interval expires.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        /// <returns>A <see cref="Boolean"/> value.</returns>
        internal bool IsEnabled(int handlerIndex)
        {
            return (this.handlers != null) && (this.handlers[handlerIndex].Interval > 0);
        }

        /// <summary>
        /// Occurs when the DispatcherTimer interval expires.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
        private void OnTimerTick(object sender, object e)
        {
            this.ProcessUniversalTimerTick();
        }

        /// <summary>
        /// Handles interval expiring on the DispatcherTimer timer.
        /// </summary>
        private void ProcessUniversalTimerTick()
        {
            this.processingCount++;
            try
            {
                var minInt = Int32.MaxValue;
                for (var i = 0; i < this.handlers.Length; i++)
                {
                    var hd = this.handlers[i];
                    if (hd.Interval > 0)
                    {
                        var elapsedTime = (Int32)DateTime.Now.Subtract(hd.StartTime).TotalMilliseconds;
                        if (elapsedTime >= hd.Interval)
                        {
                            // Cleared before the call, so each start fires once. A handler that
                            // restarts itself sets a new Interval, which the check below then
                            // schedules.
                            hd.Interval = 0;
                            if (hd.Handler != null)
                            {
                                if (hd.Handler.IsAlive)
                                {
                                    // Call the actual method
                                    var tickHandler = hd.Handler.Target as TickHandler;
                                    if (tickHandler != null)
                                        tickHandler(this);
                                }
                                else
                                {
                                    // Remove unused handler
                                    hd.Handler = null;
                                }
                            }
                        }

                        if (hd.Interval > 0)
                        {
                            // Get remaining time
                            elapsedTime = (Int32)DateTime.Now.Subtract(hd.StartTime).TotalMilliseconds;
                            // Waits no less than 50 ms. For example, a 300 ms interval with 280 ms
                            // elapsed leaves 20, so the timer waits 50.
                            minInt = Math.Min(minInt, Math.Max(50, hd.Interval - elapsedTime));
                        }
                    }
                }

                // Handlers may have started slots the loop above already passed, so include every pending slot.
                for (var j = 0; j < this.handlers.Length; j++)
                {
                    if (this.handlers[j].Interval > 0)
                        minInt = Math.Min(minInt, Math.Max(50, this.handlers[j].Interval - (Int32)DateTime.Now.Subtract(this.handlers[j].StartTime).TotalMilliseconds));
                }

                // minInt stays Int32.MaxValue when nothing is pending, and the timer is then
                // stopped.
                if (minInt > 0 && minInt != Int32.MaxValue) {
                    timer.Interval = TimeSpan.FromMilliseconds(minInt);
                }

                if (minInt > 0 && minInt != Int32.MaxValue)
                {
                    if (!this.timer.IsEnabled) {
                        this.timer.Start();
                    }
                }
                else if (this.timer.IsEnabled) {
                    this.timer.Stop();
                }
            }
            finally
            {
                this.processingCount--;
            }
        }

        /// <summary>
        /// Registers a handler with the timer.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        /// <param name="handler">The handler.</param>
        internal void RegisterHandler(int handlerIndex, TickHandler handler)
        {
            if ((this.handlers != null) && (handler != null)) {
                // Replaces any handler already in the slot. A null handler is ignored; use
                // UnregisterHandler to clear one.
                this.handlers[handlerIndex].Handler = new WeakReference(handler);
            }
        }

        /// <summary>
        /// Starts a handler.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        internal void Start(int handlerIndex)
        {
            this.Start(handlerIndex, this.handlers[handlerIndex].LastInterval);
        }

        /// <summary>
        /// Starts a handler.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        /// <param name="interval">The interval.</param>
        internal void Start(Int32 handlerIndex, Int32 interval)
        {
            // Stop resets the slot first. Its rescheduling is harmless because the new interval is
            // set right after.
            this.Stop(handlerIndex);
            // For example, 40000 becomes 32767. A zero or negative interval leaves the handler
            // disabled.
            this.handlers[handlerIndex].Interval = (short)Math.Min(Int16.MaxValue, interval);
            this.handlers[handlerIndex].LastInterval = this.handlers[handlerIndex].Interval;
            this.handlers[handlerIndex].StartTime = DateTime.Now;

            // Inside a tick the loop in progress recomputes the timer interval, so reprocessing
            // here is only needed outside it.
            if (this.processingCount == 0) { 
                // Not from timer
                this.ProcessUniversalTimerTick();
            }
        }

        /// <summary>
        /// Stops a handler.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        internal void Stop(Int32 handlerIndex)
        {
            // Returns early when the slot is not pending, so the timer is not rescheduled for
            // nothing.
            if (!this.IsEnabled(handlerIndex))
                return;

            this.handlers[handlerIndex].Interval = 0;

            if (this.processingCount == 0)
            {
                // Not from timer
                this.ProcessUniversalTimerTick();
            }
        }

        /// <summary>
        /// Unregisters a handler with the timer.
        /// </summary>
        /// <param name="handlerIndex">The index of the handler.</param>
        internal void UnregisterHandler(Int32 handlerIndex)
        {
            // A pending interval still runs out, but nothing is called when it does.
            if (this.handlers != null)
                this.handlers[handlerIndex].Handler = null;
        }
    }
}
