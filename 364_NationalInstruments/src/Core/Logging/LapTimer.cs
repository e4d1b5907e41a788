using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core.Logging
{
    public sealed class LapTimer : IDisposable
    {
        /// <summary>
        /// Space for 128 laps is reserved up front, so timing the first 128 laps never triggers a
        /// list reallocation.
        /// </summary>
        private const int InitialCapacity = 128;

        private readonly Action<LapTimer> _disposalAction;
        private readonly List<TimeSpan> _lapTimes = new List<TimeSpan>(InitialCapacity);
        private readonly Stopwatch _stopwatch;

        /// <summary>
        /// The shared disabled instance has no stopwatch and no disposal action; every call on it
        /// takes the disabled path and records nothing.
        /// </summary>
        public static readonly LapTimer DisabledInstance = new LapTimer(false);

        private LapTimer(bool enabled)
        {
            Enabled = enabled;
        }

        /// <summary>
        /// Initializes an instance of <see cref="LapTimer"/>.
        /// </summary>
        public LapTimer() : this(null)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="LapTimer"/>.
        /// </summary>
        /// <param name="disposalAction">The <see cref="Action{T}"/> that will be invoked when the lap timer is disposed.</param>
        public LapTimer(Action<LapTimer> disposalAction)
        {
            Enabled = true;
            _disposalAction = disposalAction;
            _stopwatch = new Stopwatch();
        }

        /// <summary>
        /// Gets a value indicating whether the lap timer is enabled.
        /// </summary>
        public bool Enabled { get; private set; }

        /// <summary>
        /// Gets the lap times as a read-only collection.
        /// </summary>
        public ReadOnlyCollection<TimeSpan> LapTimes
        {
            get { return _lapTimes.AsReadOnly(); }
        }

        /// <summary>
        /// Disposes the lap timer.
        /// </summary>
        public void Dispose()
        {
            // Disposing does not stop a running lap; laps only end when their SingleLapTimer is
            // disposed.
            if (Enabled)
            {
                if (_disposalAction != null)
                {
                    _disposalAction(this);
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="IDisposable"/> object representing the lap timer for a single lap. Dispose it when the lap has ended.
        /// </summary>
        /// <returns>An <see cref="IDisposable"/> object representing the lap timer for a single lap.</returns>
        public IDisposable TimeLap()
        {
            if (Enabled)
            {
                // Only one lap may run at a time, because every lap shares the single stopwatch
                // owned by this timer.
                if (_stopwatch.IsRunning)
                {
                    throw new InvalidOperationException("A lap is already running.");
                }

                return new SingleLapTimer(this);
            }

            return SingleLapTimer.DisabledInstance;
        }

        /// <summary>
        /// Creates and returns a string representation of the lap timer.
        /// </summary>
        /// <returns>A string representation of the lap timer.</returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}, LapTimes = {1}", Enabled, string.Join(", ", LapTimes.Select(time => time.TotalMilliseconds.ToString("0.000", CultureInfo.InvariantCulture) + " ms")));
        }

        private sealed class SingleLapTimer : IDisposable
        {
            private readonly LapTimer _timer;
            private bool _enabled;

            /// <summary>
            /// The disabled single-lap timer has no owning LapTimer; its Dispose returns early,
            /// before _timer would be dereferenced.
            /// </summary>
            internal static readonly SingleLapTimer DisabledInstance = new SingleLapTimer {_enabled = false};

            private SingleLapTimer()
            {
            }

            /// <summary>
            /// Initializes an instance of <see cref="SingleLapTimer"/>.
            /// </summary>
            /// <param name="timer">The due <see cref="LapTimer"/>.</param>
            public SingleLapTimer(LapTimer timer)
            {
                Verifier.VerifyArgumentIsNotNull(timer, "timer");

                _enabled = true;
                _timer = timer;
                // Restart clears the previous lap, so each recorded time covers one lap only and
                // is not a running total.
                _timer._stopwatch.Restart();
            }

            /// <summary>
            /// Disposes the single lap timer.
            /// </summary>
            public void Dispose()
            {
                if (!_enabled)
                {
                    return;
                }

                _enabled = false;
                _timer._stopwatch.Stop();
                // The lap is marked as finished above, so disposing it again records nothing.
                _timer._lapTimes.Add(_timer._stopwatch.Elapsed);
            }
        }
    }
}
