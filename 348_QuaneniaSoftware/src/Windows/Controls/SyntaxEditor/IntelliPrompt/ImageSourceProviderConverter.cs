using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

  /// <summary>
  /// Represents a <see cref="IValueConverter"/> that converts between <see cref="IImageSourceProvider"/> and a <see cref="ImageSource"/>.
  /// </summary>
  [ValueConversion(typeof(IImageSourceProvider), typeof(ImageSource))]
  public class ImageSourceProviderConverter : IValueConverter {

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value produced by the binding source.</param>
    /// <param name="targetType">The type of the binding target property.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      // Any value that is not an IImageSourceProvider, including null, converts to null, so the
      // binding target receives its null value instead of an exception.
      IImageSourceProvider imageSourceProvider = value as IImageSourceProvider;
      if (imageSourceProvider != null)
        return imageSourceProvider.GetImageSource();
      return null;
    }

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetType">The type to convert to.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      // The conversion is one-way only, so a binding that pushes a value back from the target
      // throws here.
      throw new NotImplementedException();
    }
  }
}
