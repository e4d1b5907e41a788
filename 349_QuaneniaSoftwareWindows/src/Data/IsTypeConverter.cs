using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Determined if the specified value is a specific type.
	/// </summary>
	/// <example language="XAML">
	/// <![CDATA[
	/// <Window.Resources>
	///   <ResourceDictionary>
	///     <local:IsTypeConverter x:Key="IsTypeConverter" />
	///   </ResourceDictionary>
	/// </Window.Resources>
	/// 
	/// <Button Content="As List(Of String)" Width="160" IsEnabled="{Binding Values, Converter={StaticResource IsTypeConverter}, ConverterParameter={x:Type coll:List(x:String)}}" />]]>
	/// </example>
	[ValueConversion(typeof(object), typeof(bool))]
	public class IsTypeConverter : IValueConverter {

		/// <summary>
		/// Returns the single instance of the converter to be used.
		/// </summary>
		public static IsTypeConverter Instance {
			// A shared instance that keeps no state, usable from XAML through x:Static instead of
			// declaring a resource.
			get { return instance; }
		}
		
		/// <summary>
		/// Converts from the bound values to a target value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by the target dependency property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> to use in the converter.</param>
		/// <returns>The value to be passed to the target dependency property.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			// The Type is checked before the value, so a missing parameter throws even when the
			// value is null.
			Type type = parameter as Type;
			if (type == null)
				throw new ArgumentException("A Type must be passed in the converter's parameter.");
			// Null has no runtime type to test, so it never matches.
			if (value == null)
				return false;
			// Derived types and implemented interfaces also match: a List<string> value passes
			// when the parameter is IList.
			if (type.IsAssignableFrom(value.GetType()))
				return true;
			return false;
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
			throw new NotImplementedException();
		}

		private static readonly IsTypeConverter instance = new IsTypeConverter();

	}
}
