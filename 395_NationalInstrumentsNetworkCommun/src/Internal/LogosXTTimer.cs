/*
 * Wraps System.Timers.Timer for the ITimer interface: the constructor stores a callback and user
 * data and sets the interval in milliseconds, and each Elapsed event calls the callback with the
 * timer and its data, logging any exception instead of letting it escape. ITimer periods are in
 * seconds and are converted to milliseconds. After Dispose, Stop does nothing while the other
 * members throw ObjectDisposedException. ConnectionTimer binds the callback to a connection's
 * timer handler and traces the scheduled event type.
 */
using System;
using System.Timers;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies;

namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    internal class LogosXTTimer : ITimer, IDisposable
    {
        Timer _timerImpl = new Timer();
        OnTimerTickCallback _callback;
        object _userData;
        bool _disposed;

        /// <summary>
        /// With autoReset false the timer is one-shot and fires once per Start. Elapsed runs on a
        /// thread-pool thread, so the callback must do its own locking, and System.Timers.Timer
        /// rejects an interval that is not positive.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "mgr",
            Justification="Used in silverlight build")]
        internal LogosXTTimer(ConnectionManager mgr, OnTimerTickCallback callback,
            object userData, double intervalMS, bool autoReset)
        {
            PlatformAgnosticInit(callback, userData, intervalMS);

            _timerImpl.Elapsed += new ElapsedEventHandler(OnTick);
            _timerImpl.AutoReset = autoReset;
        }

        /// <summary>
        /// The null check makes a repeated call do nothing once the underlying timer has been
        /// closed and disposed.
        /// </summary>
        private void PlatformDispose()
        {
            if (null != _timerImpl)
            {
                _timerImpl.Close();
                _timerImpl.Dispose();
                _timerImpl = null;
            }
        }

        internal void ModifyInterval(double intervalMS)
        {
            ThrowIfDisposed();
            _timerImpl.Interval = intervalMS;
        }

        /// <summary>
        /// A null callback, as after Dispose, makes a late tick do nothing.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification="Exceptions are logged; Policy is to not accept exceptions from callbacks " +
            "and not to leak exceptions into C# worker threads")]
        void OnTick(object obj, System.EventArgs args)
        {
            if (null != _callback)
            {
                try
                {
                    _callback(this, _userData);
                }
                catch (Exception e)
                {
                    TraceTags.Error("LogosXTTimer.OnTick",
                        "OnTimerTick callback generated exception {0}", e);
                }
            }
        }

        #region ITimer Members

        public bool Running
        {
            get 
            {
                ThrowIfDisposed();
                return _timerImpl.Enabled;
            }
        }

        public double PeriodInSeconds
        {
            get 
            {
                ThrowIfDisposed();
                // Interval is held in milliseconds, e.g. 2500 reads back as 2.5 seconds.
                return (double) _timerImpl.Interval / 1000d;
            }
        }

        public void Start()
        {
            ThrowIfDisposed();
            _timerImpl.Start();
        }

        /// <summary>
        /// Stop is the one member that returns quietly after Dispose instead of throwing.
        /// </summary>
        public void Stop()
        {
            if (_disposed)
            {
                return;
            }

            _timerImpl.Stop();
        }

        #endregion

        private void PlatformAgnosticInit(OnTimerTickCallback callback, object userData, double intervalMS)
        {
            _callback = callback;
            _userData = userData;

            ModifyInterval(intervalMS);
        }

        #region ITimer Members


        /// <summary>
        /// The underlying timer is disposed before _disposed is set and the callback cleared.
        /// </summary>
        public void Dispose()
        {
            if(!_disposed)
            {
                PlatformDispose();
                _disposed = true;
                _callback = null;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// period is in seconds, and the new interval is applied before starting.
        /// </summary>
        public void Start(double period)
        {
            ChangePeriod(period);
            Start();
        }

        /// <summary>
        /// Converts seconds to milliseconds, e.g. 0.5 becomes a 500 ms interval.
        /// </summary>
        public void ChangePeriod(double periodSeconds)
        {
            ModifyInterval(periodSeconds * 1000d);
        }

        #endregion

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("LogosXTTimer");
            }
        }
    }

    /// <summary>
    /// An internal 'special' class of timer to enforce state.
    /// </summary>
    internal class ConnectionTimer : LogosXTTimer
    {
        readonly EventTypes _eventType;
        /// <summary>
        /// User data is null, so the tick handler from GetNewTimerHandler must carry any
        /// per-connection state itself. The Schedule trace uses tag 31 with no event object, and
        /// running true starts the timer at once; otherwise the caller must call Start.
        /// </summary>
        internal ConnectionTimer(string origFN, Connection connection,
            double intervalMS, EventTypes eventType, bool autoReset, bool running)
            : base(connection.Manager, connection.GetNewTimerHandler(), null, intervalMS, autoReset)
        {
            this._eventType = eventType;
            ConnectionEvent.Log(31, origFN, 
                connection.ID, EventActions.Schedule, eventType, null);

            if (running)
                Start();
        }
        
        /// <summary>
        /// Enabled when a ConnectionTimer is associated with a connection. No longer accessible for
        /// the purpose of cancellation after the callback has been called.
        /// </summary>
        internal EventTypes EventType { get { return _eventType; } }
    }
}
