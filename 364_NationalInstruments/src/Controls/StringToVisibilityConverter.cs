using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls
{
  /// <summary>
  /// Converts a string into <see cref="Visibility.Visible" /> or
  /// <see cref="Visibility.Collapsed" />, depending on whether or
  /// not the string is <see langword="null" /> or empty. By default, a
  /// <see langword="null" /> or empty  string converts to 
  /// <see cref="Visibility.Collapsed" /> and any other string converts to 
  /// <see cref="Visibility.Visible" />. Set <see cref="Invert" /> to 
  /// <see langword="true" /> to flip the results.
  /// </summary>
  [ValueConversion(typeof(object), typeof(Visibility))]
  public class StringToVisibilityConverter : DependencyObject, IValueConverter
  {
    /// <summary>
    /// Identifies the <see cref="Invert" /> property.
    /// </summary>
    public static readonly DependencyProperty InvertProperty =
        DependencyProperty.Register(
            "Invert",
            typeof(bool),
            typeof(StringToVisibilityConverter),
            new PropertyMetadata(false));

    /// <summary>
    /// A flag to invert the string.
    /// </summary>
    public bool Invert
    {
      // Backed by a dependency property so Invert can be set through a binding; this is why the
      // converter derives from DependencyObject.
      get { return (bool)GetValue(InvertProperty); }
      set { SetValue(InvertProperty, value); }
    }

    /// <inheritdoc />
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // The direct cast throws InvalidCastException if the parameter is a non-string; a null
      // parameter gives Collapsed.
      var visibilityForHiding = GetVisibilityForHiding((string)parameter);
      // A non-string value counts as null or empty, because the as-cast yields null.
      var isNullOrEmpty = string.IsNullOrEmpty(value as string);

      if (Invert)
      {
        // Inverted: a null or empty string shows the element, and any text hides it.
        return isNullOrEmpty ? Visibility.Visible : visibilityForHiding;
      }

      return isNullOrEmpty ? visibilityForHiding : Visibility.Visible;
    }

    private static Visibility GetVisibilityForHiding(string visibilityString)
    {
      // Unlike the any-boolean converters, this comparison ignores case, so "hidden" also yields
      // Hidden.
      return string.Equals("Hidden", visibilityString, StringComparison.OrdinalIgnoreCase)
        ? Visibility.Hidden
        : Visibility.Collapsed;
    }

    /// <inheritdoc />
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
