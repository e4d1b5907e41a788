using System;
using System.Globalization;
using NationalInstruments.Config.cDAQSync;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Converter to set the remove button enabled if an item is selected.
	/// </summary>
	public class SelectedItemToIsEnabledConverter : OneWayValueConverter
	{
		/// <summary>
		/// Returns true if value is not null.
		/// </summary>
		/// <param name="value">The value sent from the binding target.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">not used.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>Converted value.</returns>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only null disables; any selected object enables, even an empty string or a zero.
			return value != null;
		}
	}
}
