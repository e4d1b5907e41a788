using System;
using System.ComponentModel;
namespace NationalInstruments.Restricted
{
  /// <summary>
  /// The type of spectrum change, which will be used in <see cref="ISpectrumCollectionService{TData}.OnChanged(SpectrumChangeType)"/>.
  /// </summary>
  [Flags]
  [EditorBrowsable(EditorBrowsableState.Never)]
  
  public enum SpectrumChangeType
  {

    /// <summary>
    /// Describes the data of the spectrum changed. Each value is its own bit, so Data | Frequency
    /// is 3.
    /// </summary>
    Data = 1,
    /// <summary>
    /// Describes the frequency of the spectrum changed.
    /// </summary>
    Frequency = 2,

    /// <summary>
    /// Describes the labels (IdentityBlock, user label etc.) of the waveform changed.
    /// </summary>
    Label = 4
  }
}
