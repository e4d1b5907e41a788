using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a list of bool to an inverted value indicating visibility.
  /// </summary>
  public sealed class InvertedAnyBooleanToVisibilityConverter : IMultiValueConverter
  {
    /// <inheritdoc />
    /// <returns>Returns <see cref="Visibility.Collapsed" /> if any <paramref name="values"/> is true, else <see cref="Visibility.Visible" />.</returns>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      // Stays Visible when values is empty, the opposite of AnyBooleanToVisibilityConverter.
      Visibility visibility = Visibility.Visible;

      // Each element is tested for bool, so a null or non-bool value counts as false.
      foreach (object kind in values)
      {
        if (kind is bool && (bool)kind)
        {
          visibility = Visibility.Collapsed;
        }
      }

      // A "Hidden" parameter turns the hidden result into Hidden, keeping layout space; the
      // comparison is case-sensitive.
      if (parameter as string == "Hidden" && visibility == Visibility.Collapsed)
      {
        return Visibility.Hidden;
      }

      return visibility;
    }

    /// <inheritdoc />
    /// <exception cref="NotSupportedException">This method is not supported.</exception>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException("Convert back is not supported.");
    }
  }
}
