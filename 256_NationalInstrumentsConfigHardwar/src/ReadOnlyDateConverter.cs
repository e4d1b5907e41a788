using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Converts a DateTime to a short pattern date time for read-only TextBoxes.
	/// The default TextBox.IsReadOnly=true style displays dates (and other types)
	/// differently to the Combo/DatePicker and NumericTextBox Read-Only states.
	/// </summary>
	public class ReadOnlyDateConverter : IValueConverter
	{
		#region IValueConverter Members

		/// <summary>
		/// Converts the specified value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only DateTime values are reformatted; every other type passes through unchanged so
			// the same converter can sit on any read-only row.
			if (value is DateTime)
			{
				var dateTimeValue = (DateTime)value;
				// "g" is the current culture's general short date plus short time, e.g. 3/14/2021
				// 2:05 PM in en-US, matching what the editable date controls show.
				return string.Format("{0:g}", dateTimeValue);
			}
			// Null passes through as null and the TextBox shows it as empty.
			return value;
		}

		/// <summary>
		/// Converts the back.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <exception cref="System.NotSupportedException"></exception>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only used on OneWay bindings, so writing back is never expected.
			throw new NotSupportedException();
		}

		#endregion
	}
}
