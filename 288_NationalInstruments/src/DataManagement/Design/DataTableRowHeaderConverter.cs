using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
	/// <summary>
	/// Content Converter for the Table DataViewer
	/// </summary>
	public class DataTableRowHeaderConverter : IMultiValueConverter
	{
		/// <summary>
		/// Converts raw value to display value.
		/// </summary>
		/// <remarks>
		/// Values array has the following items in order:
		///		row Index - int
		///		rows header offset - int
		///		one based mode - bool
		/// </remarks>
		/// <param name="values">Values</param>
		/// <param name="targetType">The target type.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>Formatted Display Value or empty string.</returns>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// The row header binding must supply exactly three values: row index, header offset
			// and one-based flag.
			Log.Assert(3769212158, values.Length == 3, "Invalid values in DataTableRowHeaderConverter");

			// parent control unable to bind index
			if (values[0] == DependencyProperty.UnsetValue || values[1] == DependencyProperty.UnsetValue || values[2] == DependencyProperty.UnsetValue)
			{
				return string.Empty;
			}

			int rowIndex = (int)values[0];
			int rowHeaderOffset = (int)values[1];
			bool oneBasedMode = (bool)values[2];

			// Rows above the offset are header rows and get no number. For example, with offset 4,
			// row 4 shows 0, or 1 in one-based mode, and rows 0-3 are blank.
			int headerValue = rowIndex - rowHeaderOffset;

			if (headerValue < 0)
			{
				return string.Empty;
			}

			if (oneBasedMode)
			{
				headerValue += 1;
			}

			return headerValue.ToString(culture);
		}

		/// <summary>
		/// This is not supported in data viewer right now.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="targetTypes">The target types.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="culture">The culture.</param>
		/// <exception cref="System.NotSupportedException"></exception>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
