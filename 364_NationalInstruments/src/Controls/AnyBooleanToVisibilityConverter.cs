using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a list of bool to a value indicating visibility.
  /// </summary>
  public sealed class AnyBooleanToVisibilityConverter : IMultiValueConverter
  {
    /// <inheritdoc />
    /// <returns>Returns <see cref="Visibility.Visible" /> if any <paramref name="values"/> is true, else <see cref="Visibility.Collapsed" />.</returns>
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      // Stays Collapsed when values is empty, so an empty binding list hides the element.
      Visibility visibility = Visibility.Collapsed;

      // Each element is tested for bool, so a null or non-bool value (such as
      // DependencyProperty.UnsetValue) counts as false.
      foreach (object kind in values)
      {
        if (kind is bool && (bool)kind)
        {
          visibility = Visibility.Visible;
        }
      }

      // A "Hidden" parameter keeps the element's layout space instead of collapsing it; the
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
