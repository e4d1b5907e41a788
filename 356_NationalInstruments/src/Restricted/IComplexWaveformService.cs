using System;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// A service to mamipulate the data of a complex waveform, details see description.
  /// </summary>
  /// <typeparam name="TData">Type of waveform data value.</typeparam>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IComplexWaveformService<TData>
  {
    /// <summary>
    /// Loads the waveform data in bulk, without fireing event and changing timing parameter.
    /// </summary>
    /// <param name="data">the data buffer</param>
    void LoadData(TData data);

    /// <summary>
    /// Loads the waveform data in bulk, with the event fired but without changing timing parameter.
    /// </summary>
    /// <param name="data">the data buffer</param>
    /// <param name="sampleIndex">the sample index, from which starting this method loads data and fires event.</param>
    /// <param name="sampleCount">the sample count to load, and also to be included in fire event.</param>
    void LoadData(TData data, int sampleIndex, int sampleCount);
  }
}
