namespace NationalInstruments.Config.Certificates
{
	using System;
	using System.Windows.Data;
	using System.Windows.Media;
	using System.Globalization;

	/// <summary>
	/// This class converts boolean values to colors.
	/// </summary>
	public class BooleanColorConverter : IValueConverter
	{
		/// <summary>
		/// Gets or sets the brush for TRUE
		/// </summary>
		public Brush TrueBrush { get; set; }

		/// <summary>
		/// Gets or sets the brush for FALSE
		/// </summary>
		public Brush FalseBrush { get; set; }

		/// <summary>
		/// Gets or sets whether or not to invert the values
		/// </summary>
		public bool Invert { get; set; }

		/// <summary>
		/// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
		/// </summary>
		/// <param name="value">
		/// The source data being passed to the target.
		/// </param>
		/// <param name="targetType">
		/// The System.Type of data expected by the target dependency property.
		/// </param>
		/// <param name="parameter">
		/// An optional parameter to be used in the converter logic.
		/// </param>
		/// <param name="culture">
		/// The culture of the conversion.
		/// </param>
		/// <returns>
		/// A converted value.If the method returns null, the valid null value is used.A return value of <see cref="DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, and that the binding will use the <see cref="BindingBase.FallbackValue"/> if it is available, or else will use the default value.A return value of <see cref="Binding.DoNothing"/> indicates that the binding does not transfer the value or use the <see cref="BindingBase.FallbackValue"/> or the default value.
		/// </returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a bool counts as true when it is non-null, so a bound object
			// reference shows TrueBrush when present and FalseBrush when null.
			var boolValue = value != null;
			// A boxed bool overrides the null test, so false picks FalseBrush even though the
			// value itself is non-null.
			if (value is bool)
				boolValue = (bool)value;
			// Exclusive-or with Invert swaps the brushes: true with Invert set gives FalseBrush,
			// and false with Invert set gives TrueBrush.
			return boolValue ^ Invert ? TrueBrush : FalseBrush;
		}

		/// <summary>
		/// Converts a binding target value to the source binding values.
		/// </summary>
		/// <param name="value">
		/// The target data being passed to the source.
		/// </param>
		/// <param name="targetType">
		/// The System.Type of data that is expected by the source object.
		/// </param>
		/// <param name="parameter">
		/// An optional parameter to be used in the converter logic.
		/// </param>
		/// <param name="culture">
		/// The culture of the conversion.
		/// </param>
		/// <returns>
		/// Returns a converted value. If the method returns null, the valid null value is used. A return value of <see cref="DependencyProperty.UnsetValue"/> indicates that the converter did not produce a value, and that the binding will use the <see cref="BindingBase.FallbackValue"/> if it is available, or else will use the default value. A return value of <see cref="Binding.DoNothing"/> indicates that the binding does not transfer the value or use the <see cref="BindingBase.FallbackValue"/> or the default value.
		/// </returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The conversion is one-way, so a two-way binding that writes back through this
			// converter will throw.
			throw new NotImplementedException();
		}
	}
}
