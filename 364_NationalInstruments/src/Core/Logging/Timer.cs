using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Core.Logging
{
    /// <summary>
    /// Measures elapsed time.
    /// </summary>
    public sealed class Timer : IDisposable
    {
        private readonly Action<Timer> _disposalAction;
        private readonly Stopwatch _stopwatch;

        internal static readonly Timer DisabledInstance = new Timer(false);

        private Timer(bool enabled)
        {
            Enabled = enabled;
        }

        /// <summary>
        /// Initializes an instance of <see cref="Timer"/>.
        /// </summary>
        public Timer() : this(null)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="Timer"/>.
        /// </summary>
        /// <param name="disposalAction">The <see cref="Action{T}"/> that will be invoked when the timer is disposed.</param>
        public Timer(Action<Timer> disposalAction)
        {
            Enabled = true;
            _disposalAction = disposalAction;
            _stopwatch = new Stopwatch();
            // Timing begins at construction, so Time covers the span from creation to the first
            // disposal.
            _stopwatch.Start();
        }

        /// <summary>
        /// Gets a value indicating whether the timer is enabled.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Gets the time elapsed between creation of the timer and its disposal.
        /// </summary>
        public TimeSpan Time { get; private set; }

        /// <summary>
        /// Disposes the timer.
        /// </summary>
        public void Dispose()
        {
            if (Enabled)
            {
                // Only the first disposal records Time, because the stopwatch stops then; later
                // disposals keep that value but invoke the disposal action again.
                if (_stopwatch.IsRunning)
                {
                    _stopwatch.Stop();
                    Time = _stopwatch.Elapsed;
                }

                if (_disposalAction != null)
                {
                    _disposalAction(this);
                }
            }
        }

        /// <summary>
        /// Creates and returns a string representation of the timer.
        /// </summary>
        /// <returns>A string representation of the timer.</returns>
        public override string ToString()
        {
            // Time stays zero until the timer is disposed, so ToString reports 0.000 ms while it
            // is still running.
            return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}, Time = {1:0.000} ms", Enabled, Time.TotalMilliseconds);
        }
    }
}
