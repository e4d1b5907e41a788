using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ValueConversionAttribute = System.Windows.Data.ValueConversionAttribute;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Returns one of two objects values based on a Boolean value.  With multi-binding, the condition can be binding to a third value.
	/// </summary>
	/// <example language="XAML">
	/// <![CDATA[
	/// <Window.Resources>
	///     <ResourceDictionary>
	///         <local:ConditionalConverter x:Key="ConditionalConverter" TrueValue="True Result" FalseValue="False Result" />
	///     </ResourceDictionary>
	/// </Window.Resources>
	/// 
	/// <!--Binding-->
	/// <Button Content="{Binding Path=IsDefaulted, Converter={StaticResource ConditionalConverter}, Mode=OneWay}" />
	/// 
	/// <!--MultiBinding-->
	/// <Button>
	///     <Button.Content>
	///         <MultiBinding Converter="{StaticResource ConditionalConverter}" Mode="OneWay">
	///             <Binding Path="IsOpen" />
	///             <Binding Path="IsDefaulted" />
	///             <Binding Path="IsPressed" />
	///         </MultiBinding>
	///     </Button.Content>
	/// </Button>]]>
	/// </example>
	public class ConditionalConverter : IMultiValueConverter, IValueConverter {

		/// <summary>
		/// Converts from the bound values to a target value.
		/// </summary>
		/// <param name="values">The source data being passed to the target.</param>
		/// <param name="targetType">The <see cref="Type"/> of data expected by an item.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>The value to be passed to the target item.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture) {
			// Accepts one to three bound values: the condition first, then optional overrides for
			// TrueValue and FalseValue in that order. A null array or any other count throws.
			if ((values == null) || ((values.Length < 1) || (values.Length > 3)))
				throw new ArgumentException("Either one, two or three values must be used with this converter.");

			// Evaluate second value
			object trueValue = (values.Length > 1 ? values[1] : this.TrueValue);

			// Evaluate third value
			object falseValue = (values.Length > 2 ? values[2] : this.FalseValue);

			// Evaluate first value
			if (values[0] == DependencyProperty.UnsetValue)
				return falseValue;
			// An unset condition has already returned the false value above. Any other
			// non-Boolean, including null, is rejected rather than treated as false.
			if (!(values[0] is bool))
				throw new ArgumentException("The first value passed to this converter must be a Boolean.");
			// Example: the values {true, "A", "B"} give "A", while a lone {false} gives
			// FalseValue.
			return (((bool)values[0]) ? trueValue : falseValue);
		}

		/// <summary>
		/// Converts from a target value to a bound value.
		/// </summary>
		/// <param name="value">The source data being passed to the target.</param>
		/// <param name="targetTypes">The <see cref="Type"/> of data expected by the source.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>The value to be passed to the target's source property.</returns>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) {
			// Do nothing
			return null;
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
			// An unset source selects FalseValue instead of being tested.
			if (value == DependencyProperty.UnsetValue)
				return this.FalseValue;
			// Unlike the multi-value form, this never throws. Null, the string "True" or any other
			// non-Boolean gives FalseValue, because only a boxed true equals true.
			return (true.Equals(value) ? this.TrueValue : this.FalseValue);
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
			// Maps back to true only when the target value matches TrueValue by Equals. Everything
			// else becomes false.
			return object.Equals(value, this.TrueValue);
		}

		/// <summary>
		/// Gets or sets the value that is used when the condition evaluates to <c>false</c>.
		/// </summary>
		/// <value>The value that is used when the condition evaluates to <c>false</c>.</value>
		public object FalseValue {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the value that is used when the condition evaluates to <c>true</c>.
		/// </summary>
		/// <value>The value that is used when the condition evaluates to <c>true</c>.</value>
		public object TrueValue {
			get;
			set;
		}
	}
}
