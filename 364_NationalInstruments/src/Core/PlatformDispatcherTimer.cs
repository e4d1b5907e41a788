using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a timer that is integrated into the Dispatcher queue and is processed at a priority.
    /// </summary>
    [Serializable]
    public sealed class PlatformDispatcherTimer : IDisposable
    {
        #region Construction, Finalization, and Cloning

        /// <summary>
        /// Initializes a new instance of the PlatformDispatcherTimer class.
        /// </summary>
        public PlatformDispatcherTimer() : this(TimeSpan.Zero, PlatformDispatcher.Current, PlatformDispatcherPriority.Background, NullTimerProc)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformDispatcherTimer class.
        /// </summary>
        /// <param name="interval">The timer interval.</param>
        /// <param name="callback">The timer's callback method.</param>
        public PlatformDispatcherTimer(TimeSpan interval, EventHandler callback)
            : this(interval, PlatformDispatcher.Current, PlatformDispatcherPriority.Background, callback)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformDispatcherTimer class.
        /// </summary>
        /// <param name="interval">The timer interval.</param>
        /// <param name="dispatcher">The dispatcher to use to process when the timer fires.</param>
        /// <param name="priority">The priority at which to process the timer.</param>
        /// <param name="callback">The timer's callback method.</param>
        public PlatformDispatcherTimer(TimeSpan interval, PlatformDispatcher dispatcher, PlatformDispatcherPriority priority, EventHandler callback)
            : this(interval, dispatcher, priority, callback, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PlatformDispatcherTimer class.
        /// </summary>
        /// <param name="interval">The timer interval.</param>
        /// <param name="dispatcher">The dispatcher to use to process the timer when it fires.</param>
        /// <param name="priority">The priority at which to process the timer.</param>
        /// <param name="callback">The timer's callback method.</param>
        /// <param name="startTimer">True if the timer should be started immediately; false if not.</param>
        public PlatformDispatcherTimer(TimeSpan interval, PlatformDispatcher dispatcher, PlatformDispatcherPriority priority, EventHandler callback, bool startTimer)
        {
            // All three checks throw on bad input, so no underlying timer is built from invalid
            // arguments.
            CheckInterval(interval);
            CheckDispatcher(dispatcher);
            CheckCallback(callback);

            // The platform timer is created only after validation; UnderlyingTimer stays null if a
            // check throws.
            PlatformSpecificInitialize(interval, dispatcher, priority, callback, startTimer);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PlatformDispatcherTimer()
        {
            // Finalizer passes false, so it never stops the timer; stopping from the finalizer
            // thread would fail the dispatcher access check.
            Dispose(false);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the name of the timer.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets the dispatcher this timer is associated with.
        /// </summary>
        public PlatformDispatcher Dispatcher => (PlatformDispatcher)UnderlyingTimer.Dispatcher;
        /// <summary>
        /// Gets or sets the time between timer ticks.
        /// </summary>
        public TimeSpan Interval
        {
            get
            {
                return UnderlyingTimer.Interval;
            }
            set
            {
                // Both checks throw rather than return false, so the condition only guards the
                // assignment.
                if (CheckInterval(value) && CheckAndVerifyAccess())
                {
                    UnderlyingTimer.Interval = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the timer is running.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return UnderlyingTimer.IsEnabled;
            }
            set
            {
                if (CheckAndVerifyAccess())
                {
                    UnderlyingTimer.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a user-defined value that is associated with the timer.
        /// </summary>
        public object Tag
        {
            get
            {
                return UnderlyingTimer.Tag;
            }
            set
            {
                if (CheckAndVerifyAccess())
                {
                    UnderlyingTimer.Tag = value;
                }
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the specified timer interval has elapsed and the timer is enabled.
        /// </summary>
        public event EventHandler Tick
        {
            add
            {
                // The forwarder is attached to the underlying timer only for the first subscriber;
                // later subscribers join _tick.
                if (CheckAndVerifyAccess() && _tick == null)
                {
                    UnderlyingTimer.Tick += OnTimerFire;
                }
                _tick += value;
            }
            remove
            {
                if (CheckAndVerifyAccess())
                {
                    _tick -= value;
                }
                // Once the last subscriber leaves, the forwarder is detached so the underlying
                // timer no longer calls into this object.
                if (_tick == null)
                {
                    UnderlyingTimer.Tick -= OnTimerFire;
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the timer.
        /// </summary>
        public void Start()
        {
            StartTimer();
        }

        /// <summary>
        /// Starts the timer.
        /// </summary>
        public void StartTimer()
        {
            if (CheckAndVerifyAccess())
            {
                PlatformSpecificStartTimer();
            }
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void Stop()
        {
            StopTimer();
        }

        /// <summary>
        /// Stops the timer.
        /// </summary>
        public void StopTimer()
        {
            if (CheckAndVerifyAccess())
            {
                PlatformSpecificStopTimer(false);
            }
        }

        /// <summary>
        /// Releases the managed and unmanaged resources used by the PlatformDispatcherTimer
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets a string representation of the timer
        /// </summary>
        /// <returns>The string representation of the timer</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[PlatformDispatcherTimer: Name: {0}; UnderlyingTimer: {1} Interval: {2}; Enabled: {3}; Dispatcher: {4}; Tag: {5}",
                Name, UnderlyingTimer, Interval, IsEnabled, Dispatcher, Tag);
        }
        #endregion

        #region Private Methods

        private void Dispose(bool disposing)
        {
            // UnderlyingTimer can be null if a constructor check threw before it was created.
            if (disposing && UnderlyingTimer is not null)
            {
                // Access check is skipped so Dispose does not throw when called off the dispatcher
                // thread.
                PlatformSpecificStopTimer(true);
            }
        }

        private void OnTimerFire(object sender, EventArgs e)
        {
            // Copied to a local so a subscriber removed during the tick does not turn the delegate
            // null mid-call.
            EventHandler tickHandler = _tick;
            if (tickHandler is not null)
            {
                try
                {
                    tickHandler(this, e);
                }
                catch (OperationCanceledException)
                {
                    // A handler can stop the timer for good by throwing
                    // OperationCanceledException; the exception is swallowed.
                    PlatformSpecificStopTimer(true);
                }
            }
        }
        #endregion

        #region Private Static Methods
        /// <summary>
        /// Marker callback for the parameterless constructor; PlatformSpecificInitialize compares
        /// against it to skip subscribing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private static void NullTimerProc(object sender, EventArgs e)
        { }

        private bool CheckAndVerifyAccess()
        {
            // Throws instead of returning false, so every caller's true branch is the only one
            // that runs.
            var checkResult = Dispatcher.CheckAccess();
            if (!checkResult)
            {
                throw new InvalidOperationException("PlatformDispatcherTimer must be accessed from its dispatcher for this operation");
            }

            return checkResult;
        }

        private static bool CheckDispatcher(PlatformDispatcher dispatcher)
        {
            // An empty dispatcher is reported as a null argument.
            if (dispatcher.IsEmptyDispatcher)
            {
                throw new ArgumentNullException(nameof(dispatcher), "Dispatcher cannot be null or PlatformDispatcher.EmptyDispatcher");
            }
            return true;
        }

        private static bool CheckCallback(EventHandler callback)
        {
            if (callback is null)
            {
                throw new ArgumentNullException(nameof(callback), "PlatformDispatcherTimer_InvalidTimerCallback");
            }
            return true;
        }

        /// <summary>
        /// Accepts zero up to, but not including, TimeSpan.MaxValue; anything outside throws.
        /// </summary>
        private static bool CheckInterval(TimeSpan interval)
        {
            // TimeSpan supports negative durations internally (-TimeSpan.FromXXX). We can't schedule a timer
            // to go off a negative TimeSpan, so we throw an ArgumentOutOfRangeException for negative intervals
            if (interval < TimeSpan.Zero)
            {
                throw new ArgumentOutOfRangeException(nameof(interval), "Timer interval cannot be negative");
            }

            // Now let's verify the limit
            if (interval >= TimeSpan.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(interval), "Timer interval is too large");
            }

            return true;
        }
        #endregion

        #region Private Events

        private event EventHandler _tick;

        #endregion

        #region Platform Specific Pieces

        private System.Windows.Threading.DispatcherTimer _timer;
        private System.Windows.Threading.DispatcherTimer UnderlyingTimer
        {
            get
            {
                return _timer;
            }
            set
            {
                _timer = value;
            }
        }

        private void PlatformSpecificInitialize(TimeSpan span, PlatformDispatcher dispatcher, PlatformDispatcherPriority priority, EventHandler callback, bool startTimer)
        {
            // Requires the dispatcher to be a ConcreteDispatcher; any other kind throws
            // InvalidCastException here.
            UnderlyingTimer = new System.Windows.Threading.DispatcherTimer(priority.ToPlatformSpecificDispatcherPriority(), ((NationalInstruments.Restricted.Core.ConcreteDispatcher)dispatcher).UnderlyingDispatcher);
            UnderlyingTimer.Interval = span;

            // Comparison relies on delegate equality, so a fresh delegate to NullTimerProc is also
            // treated as no callback.
            if (callback != (EventHandler)NullTimerProc)
            {
                UnderlyingTimer.Tick += OnTimerFire;
                _tick += callback;
            }

            if (startTimer)
            {
                UnderlyingTimer.Start();
            }
        }

        private void PlatformSpecificStartTimer()
        {
            // Second access check; StartTimer has already checked, but this keeps the method valid
            // on its own.
            if (CheckAndVerifyAccess())
            {
                UnderlyingTimer.Start();
            }
        }

        private void PlatformSpecificStopTimer(bool skipAccessCheck)
        {
            if (skipAccessCheck || CheckAndVerifyAccess())
            {
                UnderlyingTimer.Stop();
            }
        }
        #endregion
    }
}
