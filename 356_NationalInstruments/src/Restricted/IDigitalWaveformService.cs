using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// A service to mamipulate the data of a digital waveform, details see description.
  /// User should invoke it on GUI thread, if want to use GUI control, otherwise it may fail.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IDigitalWaveformService
  {
    /// <summary>
    /// Loads the digital waveform data in bulk.
    /// </summary>
    /// <param name="data">Data buffer</param>    
    void LoadData(DigitalState[,] data);

    /// <summary>
    /// Loads the digital waveform data in bulk, but don't tell us the data has changed.
    /// </summary>
    /// <param name="data">the data buffer</param>    
    void LoadDataNoChangedEvent(DigitalState[,] data);

    /// <summary>
    /// Gets a copy of the data with DigitalState type.
    /// </summary>
    /// <returns>the data will be returned</returns>
    DigitalState[,] GetData();

    /// <summary>
    /// Occurs when the digital waveform has changed.
    /// </summary>
    event DigitalWaveformChangedEventHandler Changed;

    /// <summary>
    /// Sets timing parameters for digital waveform, without fireing waveform changed event.
    /// </summary>
    /// <param name="timing">The timing object to be set</param>
    void SetTimingNoChangedEvent(WaveformTiming timing);

    /// <summary>
    /// Sets timing parameters for digital waveform, without fireing waveform changed event.
    /// </summary>
    /// <param name="timing">The timing object to be set</param>
    void SetTimingNoChangedEvent(PrecisionWaveformTiming timing);

    /// <summary>
    /// Called when [changed].
    /// </summary>
    /// <param name="e">The <see cref="NationalInstruments.Restricted.DigitalWaveformChangedEventArgs"/> instance containing the event data.</param>
    void OnChanged(DigitalWaveformChangedEventArgs e);

    /// <summary>
    /// Invalidates the data.
    /// </summary>
    void InvalidateData();
  }
}
