using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Measures the time between its creation and its disposal if <see cref="Enabled"/> is true.
  /// When <see cref="Enabled"/> is false, with the intention of keeping this around for release
  /// performance reasons, no measurement is performed.
  /// </summary>
  public sealed class Timer : IDisposable
  {
    #region Static Data Members

    /// <summary>
    /// Disabled instance with no stopwatch; Dispose returns before touching it.
    /// </summary>
    internal static readonly Timer DisabledInstance = new Timer(false);

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// Creates a new instance that starts immediately.
    /// </summary>
    public Timer()
      : this(null)
    {
    }

    /// <summary>
    /// Creates a new instance that starts immediately.
    /// </summary>
    /// <param name="disposalAction">An action to execute before the timer is disposed.</param>
    public Timer(Action<Timer> disposalAction)
    {
      Enabled = true;
      _disposalAction = disposalAction;
      _stopwatch = new Stopwatch();
      // Unlike LapTimer, timing starts at construction, so Time covers the whole span from
      // creation to disposal.
      _stopwatch.Start();
    }

    Timer(bool enabled)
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
    /// Gets the <see cref="TimeSpan"/>, which is the physical measurement.
    /// </summary>
    /// <value>
    /// The time.
    /// </value>
    public TimeSpan Time { get; private set; }

    #endregion

    #region Operations

    /// <summary>
    /// Returns a string representation for this object.
    /// </summary>
    /// <returns>A string representation for this object.</returns>
    public override string ToString()
    {
      return string.Format(CultureInfo.InvariantCulture, "Enabled = {0}, Time = {1:0.000} ms", Enabled, Time.TotalMilliseconds);
    }

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Cleans up this object.
    /// </summary>
    public void Dispose()
    {
      if (!Enabled)
      {
        return;
      }

      // Only the first disposal captures Time. Later disposals keep the first value but still
      // invoke the disposal action again.
      if (_stopwatch.IsRunning)
      {
        _stopwatch.Stop();
        Time = _stopwatch.Elapsed;
      }

      _disposalAction?.Invoke(this);
    }

    #endregion

    #region Data Members

    readonly Action<Timer> _disposalAction;

    readonly Stopwatch _stopwatch;

    #endregion
  }
}
