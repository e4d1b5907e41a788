using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// Sets a null value with an empty value.
  /// </summary>
  public class NumericValueConverter : IValueConverter
  {
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null value becomes the default of the target type, such as 0 for a double. For a
      // reference target type such as string this is still null.
      return value ?? (targetType.IsValueType ? Activator.CreateInstance(targetType) : null);
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return value;
    }
  }
}
