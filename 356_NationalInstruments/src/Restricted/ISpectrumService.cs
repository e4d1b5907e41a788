using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Spectrum Service interface.
  /// </summary>
  /// <typeparam name="TData">Type of spectrum data value.</typeparam>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface ISpectrumService<TData>
  {
    /// <summary>
    /// Loads the data.
    /// </summary>
    /// <param name="data">The data.</param>
    void LoadData(TData[] data);

    /// <summary>
    /// Loads the data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="sampleIndex">Index of the sample.</param>
    /// <param name="sampleCount">The sample count.</param>
    void LoadData(TData[] data, int sampleIndex, int sampleCount);

    /// <summary>
    /// Loads the data no changed event.
    /// </summary>
    /// <param name="data">The data.</param>
    void LoadDataNoChangedEvent(TData[] data);

    /// <summary>
    /// Loads the data no changed event.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="sampleIndex">Index of the sample.</param>
    /// <param name="sampleCount">The sample count.</param>
    void LoadDataNoChangedEvent(TData[] data, int sampleIndex, int sampleCount);

    /// <summary>
    /// Sets the start frequency without generating a changed event.
    /// </summary>
    /// <param name="startFrequency">The start frequency.</param>
    void SetStartFrequencyNoChangedEvent(double startFrequency);

    /// <summary>
    /// Sets the frequency increment without generating a changed event.
    /// </summary>
    /// <param name="frequencyIncrement">The frequency increment.</param>
    void SetFrequencyIncrementNoChangedEvent(double frequencyIncrement);

    /// <summary>
    /// Requests the buffer.
    /// </summary>
    /// <param name="requestedSize">The requested size.</param>
    /// <returns></returns>
    ArraySegment<TData> RequestBuffer(int requestedSize);

    /// <summary>
    /// Gets the buffer.
    /// </summary>
    /// <returns></returns>
    ArraySegment<TData> GetBuffer();

    /// <summary>
    /// Gets the capacity.
    /// </summary>
    int Capacity{get;}

    /// <summary>
    /// Changed event.
    /// </summary>
    event EventHandler<SpectrumChangedEventArgs<TData>> Changed;

    /// <summary>
    /// Called when [changed].
    /// </summary>
    /// <param name="sampleIndex">Index of the sample.</param>
    /// <param name="sampleCount">The sample count.</param>
    /// <param name="changeType">Type of the change.</param>
    void OnChanged(int sampleIndex, int sampleCount, SpectrumChangeType changeType);

    /// <summary>
    /// Called when [changed].
    /// </summary>
    /// <param name="e">The <see cref="NationalInstruments.Restricted.SpectrumChangedEventArgs{TData}"/> instance containing the event data.</param>
    void OnChanged(SpectrumChangedEventArgs<TData> e);

    /// <summary>
    /// Invalidates the data.
    /// </summary>
    void InvalidateData();
  }
}
