/*
 * Converts a font size for display, replacing the SMFont.SystemSize marker with the system message
 * font size in points; ConvertBack returns the float unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Controls.Design
{
	/// <summary>
	/// Converter for LabVIEW font size
	/// </summary>
	class SMFontSizeConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
			{
				return null;
			}
			
			// Unboxing requires a float; a boxed double or int throws InvalidCastException.
			float newValue = (float)value;
			if (newValue == SMFont.SystemSize)
			{
				// MessageFontSize is in device-independent units and is multiplied by the factor
				// to give points.
				return (float)SystemFonts.MessageFontSize * SMFont.DeviceIndependentToPointsFactor;
			}
			else
			{
				return newValue;
			}
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// There is no reverse mapping, so a displayed system size comes back as its number,
			// not as the SystemSize marker.
			return (float)value;
		}
	}
}
