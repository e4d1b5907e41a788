using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>
  /// This is a partial implementation as an idea on how to implement a formattable literal model in moc common.
  /// The rest of the implementation is left up to storing the formatter state (since that can vary on an implementation
  /// basis), exposing a data type and the actual element used for the models that implement this.
  /// </summary>
  public interface INumericLiteralFormatHelper
    {
    /// <summary>
    /// Gets the data value formatter. If a state value for the formatter within the model has not been cached
    /// yet, the implementor should create this within this call.
    /// </summary>
    ValueFormatter GetFormatter();

    /// <summary>
    /// Gets the formatted text based on the provided formatter and data (optional). If data is not provided, it
    /// should be assumed that an inspect value was not made, which will then resolve a formatted, textual representation
    /// of the formatting information provided.
    /// </summary>
    /// <param name="formatter">The formatter user for formatting the underlying text of this model.</param>
    /// <param name="data">The inspect value or data that is sent to the value formatter</param>
    string GetFormattedText(ValueFormatter formatter, object data);

    /// <summary>
    /// Gets the data type for this model, which is used to resolve clipboard and other formatting-based scenarios.
    /// </summary>
    ValriTor GetDataType();

    /// <summary>
    /// Gets a reference to the element that this interface represents. This can be used as an optimization for interfaces that
    /// process instead of walking the visual tree.
    /// </summary>
    System.Windows.FrameworkElement GetElement();
  }
}
