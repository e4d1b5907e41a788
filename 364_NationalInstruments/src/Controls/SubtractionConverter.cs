using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a number to that number less the converter parameter (for example a width less its margins).
  /// </summary>
  public sealed class SubtractionConverter : IValueConverter
  {
    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return System.Convert.ToDouble(value, culture) - System.Convert.ToDouble(parameter, culture);
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return System.Convert.ToDouble(value, culture) + System.Convert.ToDouble(parameter, culture);
    }
  }
}
