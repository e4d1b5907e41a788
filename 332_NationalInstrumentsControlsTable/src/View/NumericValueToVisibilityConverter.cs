using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// Converts a null value to a invisible visibility and a non-null value to a visible visibility.
  /// </summary>
  public class NumericValueToVisibilityConverter : IValueConverter
  {
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null value means there is nothing to show, so the element is collapsed and takes up no
      // layout space.
      return value == null ? Visibility.Collapsed : Visibility.Visible;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The visibility cannot be turned back into the original number, so a zero double is always
      // returned.
      return 0d;
    }
  }
}
