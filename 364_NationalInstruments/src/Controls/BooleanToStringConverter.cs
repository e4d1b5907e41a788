using System;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a bool into a specified string value
  /// </summary>
  public class BooleanToStringConverter : OmniConverter<bool, string>
  {
    /// <summary>
    /// Gets or sets the string to return when the value is true.
    /// Must be serializable.
    /// </summary> 
    public string WhenTrue { get; set; }

    /// <summary>
    /// Gets or sets the string to return when the value is false.
    /// Must be serializable.
    /// </summary>  
    public string WhenFalse { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="BooleanToStringConverter" /> class.
    /// </summary>
    public BooleanToStringConverter()
    {
      // The lambda reads WhenTrue and WhenFalse at call time, so changing them after construction
      // affects later conversions. An unset string yields null.
      Converter = isTrue => isTrue ? WhenTrue : WhenFalse;
    }
  }
}
