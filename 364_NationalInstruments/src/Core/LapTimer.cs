using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Measures how long a piece of code takes to run.  Call <see cref="TimeLap"/> so that it returns
  /// an <see cref="IDisposable"/> around the piece of code you want to test.
  /// Time can be measured many times and a running average computed with <see cref="CalculateAverageLapTime"/>.
  /// If <see cref="Enabled"/> is false, all physical activity of calling <see cref="TimeLap"/> and the
  /// returned <see cref="IDisposable"/> will be optimized away to reduce the cost in a release situation.
  /// </summary>
  public sealed class LapTimer : IDisposable
  {
    #region Static Data Members

    /// <summary>
    /// A disabled instance that can be used to avoid allocation of new temporary objects where necessary.
    /// </summary>
    public static readonly LapTimer DisabledInstance = new LapTimer(false);

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Creates a new instance that starts immediately.
    /// </summary>
    public LapTimer()
      : this(null)
    {
    }

    /// <summary>
    /// Creates a new instance that starts immediately.
    /// </summary>
    /// <param name="disposalAction">An action to execute before the timer is disposed.</param>
    public LapTimer(Action<LapTimer> disposalAction)
    {
      // Only this constructor creates the stopwatch, so every enabled instance has one; the
      // stopwatch is not started here but on each call to TimeLap.
      Enabled = true;
      _disposalAction = disposalAction;
      _stopwatch = new Stopwatch();
    }

    /// <summary>
    /// The disabled instance never creates a stopwatch, so every path that touches _stopwatch must
    /// check Enabled first.
    /// </summary>
    LapTimer(bool enabled)
    {
      Enabled = enabled;
    }

    #endregion

    #region Public Properties

    /// <summary>
    /// Gets whether this timer measures anything.
    /// </summary>
    public bool Enabled { get; private set; }

    /// <summary>
    /// Gets the recorded lap times.
    /// </summary>
    public ReadOnlyCollection<TimeSpan> LapTimes
    {
      get
      {
        return _lapTimes.AsReadOnly();
      }
    }

    #endregion

    #region Operations

    /// <summary>
    /// Creates an <see cref="IDisposable" /> to be placed around a lap of code to be timed.
    /// </summary>
    /// <returns>The <see cref="IDisposable"/> timer instance.</returns>
    public IDisposable TimeLap()
    {
      // This check must stay ahead of the IsRunning test, because a disabled timer has no
      // stopwatch.
      if (!Enabled)
      {
        return SingleLapTimer.DisabledInstance;
      }

      // Laps cannot nest or overlap: a second TimeLap before the first lap is disposed throws,
      // because both laps would share one stopwatch.
      if (_stopwatch.IsRunning)
      {
        throw new InvalidOperationException("A lap is already running.");
      }

      return new SingleLapTimer(this);
    }

    /// <summary>
    /// Calculates the average lap time, which is the mean of all lap times recorded minus the fastest and
    /// slowest laps.  For instance, with a middle portion of 0.80, eighty percent of the laps excluding
    /// the fastest and slowest 10% will be averaged.
    /// </summary>
    /// <param name="middlePortionToAverage">
    /// The percent of the middle portion of laps to average. Must be between 0 and 1 where
    /// one averages all of the laps.  For instance, with a middle portion of 0.80, eighty percent of the
    /// laps excluding the fastest and slowest 10% will be averaged.
    /// </param>
    /// <returns>
    /// The average time (in milliseconds) for laps as described in the description of <paramref name="middlePortionToAverage"/>.
    /// </returns>
    public double CalculateAverageLapTime(double middlePortionToAverage)
    {
      // With no laps recorded, Average throws InvalidOperationException on the empty sequence.
      int lapCount = _lapTimes.Count;
      // Laps trimmed from each end. With 10 laps and 0.80: floor(10 * 0.1) = 1, so one fastest and
      // one slowest lap are dropped and 8 are averaged. With 1.0 nothing is trimmed.
      int numBeforeAverageTime = (int)Math.Floor(lapCount * ((1.0 - middlePortionToAverage) / 2.0));
      // Take is at least 1, so a small portion such as 0.0 still averages one middle lap and never
      // an empty set. With 4 laps and 0.0: skip 2, take max(1, 0) = 1.
      return _lapTimes.OrderBy(lapTime => lapTime).Skip(numBeforeAverageTime).Take(Math.Max(1, lapCount - (2 * numBeforeAverageTime))).Average(lapTime => lapTime.TotalMilliseconds);
    }

    #endregion

    #region Overrides of Object

    /// <summary>
    /// Returns a string representation of this object.
    /// </summary>
    /// <returns>A string representation of this object.</returns>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}, LapTimes = {1}",
        Enabled, string.Join(", ", LapTimes.Select(time => time.TotalMilliseconds.ToString("0.000", CultureInfo.InvariantCulture) + " ms".NotLocalized())));
    }
    #endregion

    #region IDisposable Members

    /// <summary>
    /// Cleans up this object.
    /// </summary>
    public void Dispose()
    {
      // Only the action runs here; a lap still open at this point is not stopped or recorded.
      if (Enabled)
      {
        _disposalAction?.Invoke(this);
      }
    }

    #endregion

    #region Data Members

    readonly Action<LapTimer> _disposalAction;

    readonly Stopwatch _stopwatch;
    readonly List<TimeSpan> _lapTimes = new List<TimeSpan>(InitialCapacity);
    private const int InitialCapacity = 128;
    #endregion

    #region Single Lap Nested Class

    private sealed class SingleLapTimer : IDisposable
    {
      #region Static Data Members

      /// <summary>
      /// Shared no-op lap returned by disabled timers, so the using pattern costs no allocation. It
      /// has no owning timer.
      /// </summary>
      internal static readonly SingleLapTimer DisabledInstance = new SingleLapTimer { _enabled = false };

      #endregion

      #region Construction and Destruction

      public SingleLapTimer(LapTimer timer)
      {
        Verifier.VerifyArgumentIsNotNull(timer, nameof(timer));

        _enabled = true;
        _timer = timer;
        // The reset clears the previous lap, so Elapsed holds only this lap when it is read on
        // disposal.
        _timer._stopwatch.Reset();
        _timer._stopwatch.Start();
      }

      private SingleLapTimer()
      {
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
        // Returning here keeps the disabled instance from dereferencing its null _timer.
        if (!_enabled)
        {
          return;
        }

        _enabled = false;
        _timer._stopwatch.Stop();
        _timer._lapTimes.Add(_timer._stopwatch.Elapsed);
      }

      #endregion

      #region Data Members

      private readonly LapTimer _timer;
      private bool _enabled;

      #endregion
    }
    #endregion

  }
}
