using System;
using System.Linq;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Service for manipulating the data of a complex waveform.
  /// </summary>
  /// <typeparam name="TData">Type of waveform data value.</typeparam>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IComplexWaveformService2<TData>
  {
    /// <summary>
    /// Loads the waveform data in bulk, with waveform changed event firing.
    /// </summary>
    /// <param name="data">the data buffer.</param>
    void LoadData(TData[] data);

    /// <summary>
    /// Loads the waveform data in bulk, with waveform changed event firing.
    /// </summary>
    /// <param name="data">The data buffer.</param>
    /// <param name="sampleIndex">The sample index, from which starting this method loads data and fires event.</param>
    /// <param name="sampleCount">The sample count to load, and also to be included in fire event.</param>
    void LoadData(TData[] data, int sampleIndex, int sampleCount);

    /// <summary>
    /// Loads the waveform data in bulk, without waveform changed event firing.
    /// </summary>
    /// <param name="data">The data buffer.</param>
    void LoadDataNoChangedEvent(TData[] data);

    /// <summary>
    /// Loads the waveform data in bulk, without waveform changed event firing.
    /// </summary>
    /// <param name="data">The data buffer.</param>
    /// <param name="sampleIndex">The sample index, from which starting this method loads data.</param>
    /// <param name="sampleCount">The sample count to load.</param>
    void LoadDataNoChangedEvent(TData[] data, int sampleIndex, int sampleCount);

    /// <summary>
    /// Sets the timing parameter, without waveform changed event firing.
    /// </summary>
    /// <param name="timing">The timing.</param>
    void SetTimingNoChangedEvent(PrecisionWaveformTiming timing);

    /// <summary>
    /// Requests an appropriately sized buffer that a user can use to set waveform data by clients of 
    /// the "buffer pattern".
    /// </summary>
    /// <param name="requestedSize">The requested size of a buffer.</param>
    /// <returns>The appropriately sized buffer.</returns>
    ArraySegment<TData> RequestBuffer(int requestedSize);

    /// <summary>
    /// Get the appropriately sized buffer that a user can use to set waveform data by clients of 
    /// the "buffer pattern".
    /// </summary>
    /// <returns>The buffer.</returns>
    ArraySegment<TData> GetBuffer();

    /// <summary>
    /// The exist data's capacity.
    /// </summary>
    int Capacity { get; }

    /// <summary>
    /// Occurs when the waveform changed, triggered by a call to OnChanged.
    /// </summary>
    event EventHandler<WaveformChangedEventArgs<TData>> Changed;

    /// <summary>
    /// Called when the waveform changed, which will trigger the Changed event.
    /// </summary>
    /// <param name="sampleIndex">the index of the first changed sample.</param>
    /// <param name="sampleCount">the count of changed samples.</param>
    /// <param name="changeType">The type of the change.</param>
    void OnChanged(int sampleIndex, int sampleCount,WaveformChangeType changeType);

    /// <summary>
    /// Called when [changed].
    /// </summary>
    /// <param name="e">The <see cref="NationalInstruments.Restricted.WaveformChangedEventArgs{TData}"/> instance containing the event data.</param>
    void OnChanged(WaveformChangedEventArgs<TData> e);

    /// <summary>
    /// Invalidates the data.
    /// </summary>
    void InvalidateData();
  }
}
