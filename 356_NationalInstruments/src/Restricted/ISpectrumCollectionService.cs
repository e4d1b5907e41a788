using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Spectrum Collection Service interface.
  /// </summary>
  /// <typeparam name="TData">Type of SpectrumData Array</typeparam>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface ISpectrumCollectionService<TData>
  {
    /// <summary>
    /// loads the data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <param name="recordCount">The record count.</param>
    /// <param name="sampleCount">The sample count.</param>
    void LoadData(TData[] data, int channelCount, int recordCount, int sampleCount);

    /// <summary>
    /// loads the data.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <param name="recordCount">The record count.</param>
    /// <param name="indexes">The indexes.</param>
    /// <param name="lengths">The lengths.</param>
    void LoadData(TData[] data, int channelCount, int recordCount, int[] indexes, int[] lengths);

    /// <summary>
    /// loads the data no changed event.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <param name="recordCount">The record count.</param>
    /// <param name="sampleCount">The sample count.</param>
    void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int sampleCount);

    /// <summary>
    /// loads the data no changed event.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="channelCount">The channel count.</param>
    /// <param name="recordCount">The record count.</param>
    /// <param name="indexes">The indexes.</param>
    /// <param name="length">The length.</param>
    void LoadDataNoChangedEvent(TData[] data, int channelCount, int recordCount, int[] indexes, int[] length);


    /// <summary>
    /// sets the start frequency no changed event.
    /// </summary>
    /// <param name="startFrequency">The start frequency.</param>
    void SetStartFrequencyNoChangedEvent(double[] startFrequency);

    /// <summary>
    /// sets the frequency increment no changed event.
    /// </summary>
    /// <param name="frequencyIncrement">The frequency increment.</param>
    void SetFrequencyIncrementNoChangedEvent(double[] frequencyIncrement);

    /// <summary>
    /// called when [changed].
    /// </summary>
    /// <param name="changeType">Type of the change.</param>
    void OnChanged(SpectrumChangeType changeType);

    /// <summary>
    /// Gets the data.
    /// </summary>
    /// <returns></returns>
    TData[] GetData();
  }
}
