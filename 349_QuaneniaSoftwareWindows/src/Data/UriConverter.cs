using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Converts from a string to a <see cref="Uri"/> object.
	/// </summary>
	[ValueConversion(typeof(string), typeof(Uri))]
	public class UriConverter : DependencyObject, IValueConverter {

		/// <summary>
		/// Identifies the <see cref="UriPrefix"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UriPrefixProperty = DependencyProperty.Register("UriPrefix", typeof(string), typeof(UriConverter), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Gets or sets the value to prefix the URI with.
		/// </summary>
		public string UriPrefix {
			// Deriving from DependencyObject lets UriPrefix be set through a binding or a style in
			// XAML.
			get { return (string)this.GetValue(UriPrefixProperty); }
			set { this.SetValue(UriPrefixProperty, value); }
		}

		/// <summary>
		/// Converts from the bound values to a target value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The CultureInfo to use in the converter.</param>
		/// <returns>The value to be passed to the target dependency property.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// The prefix is joined with no separator: the prefix "Images/" and the value
			// "icon.png" give the relative Uri "Images/icon.png". A null prefix counts as empty,
			// and text that is not a valid Uri makes the constructor throw UriFormatException.
			if (value is string)
				return new Uri((this.UriPrefix ?? string.Empty) + value.ToString(), UriKind.RelativeOrAbsolute);
			// Non-string values, including null, produce no Uri.
			return null;
		}

		/// <summary>
		/// Converts from a target value to a bound value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the source property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use in the converter.</param>
		/// <returns>The value to be passed to the target's source property.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return null;
		}
	}
}
