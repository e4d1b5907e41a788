using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Converts a DateTime to a null if it is the min date time or the (vice-versa) min date time if the value is null.
	/// </summary>
	public class DateConverter : IValueConverter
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
			// DateTime.MinValue is treated as "no date" so the DatePicker shows its watermark
			// instead of 1/1/0001.
			if (value is DateTime)
			{
				var dateTimeValue = (DateTime)value;
				return (dateTimeValue == DateTime.MinValue) ? (DateTime?)null : dateTimeValue;
			}
			// Non-DateTime input, including null, also becomes an empty selection.
			return null;
		}

		/// <summary>
		/// Converts the back.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A cleared DatePicker sends null back; it is stored as DateTime.MinValue so Convert
			// maps it to empty again on the way out.
			if (value != null)
				return value;

			return DateTime.MinValue;
		}

		#endregion
	}
}
