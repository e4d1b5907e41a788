using System.ComponentModel;

namespace NationalInstruments.Restricted
{
  /// <summary>
  /// Indicates the attributes of a waveform. 
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public enum WaveformType
  {
    /// <summary>
    /// Represents an Analog waveform.
    /// </summary>
    Analog = 0,

    /// <summary>
    /// Represents a Complex waveform which contains complex data. It can be used in Digital modulation applications.
    /// </summary>
    Complex = 1
  }
}
