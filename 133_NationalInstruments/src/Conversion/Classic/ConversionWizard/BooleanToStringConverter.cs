using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
	/// <summary>
	/// Converts a boolean to the text of the exit or stop button.
	/// </summary>
	public class BooleanToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value must be a bool; null or another type throws. True gives the exit text and
			// false the stop text.
			if ((bool)value)
			{
				return ConversionWizardResources.ConversionExitButtonText;
			}
			return ConversionWizardResources.ConversionStopButtonText;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding is one-way only.
			throw new NotSupportedException();
		}
	}
}
