using System;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts an <see cref="SMBrush" /> to a WPF <see cref="Brush" />.
  /// </summary>
  public class SMBrushToBrushConverter : OmniConverter<SMBrush, Brush>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SMBrushToBrushConverter" /> class.
    /// </summary>
    public SMBrushToBrushConverter()
    {
      // A null SMBrush would throw NullReferenceException here, because ToBrush is called on it
      // directly.
      Converter = (SMBrush brush) => brush.ToBrush();
    }
  }
}
