using NationalInstruments.Internal.Uixml;
using System;
using System.Windows.Data;
using System.Globalization;

namespace NationalInstruments.Config.Hardware
{
	/// <summary>
	/// Converts a MessageSeverity to an Uri to an icon file
	/// </summary>
	public class SeverityIconConverter : IValueConverter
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
			// Boxed enum test; any other type, including null, falls through to the information
			// icon.
			if (value is MessageSeverity)
			{
				// Severity values outside these three cases also fall through to the information
				// icon.
				switch ((MessageSeverity)value)
				{
					case MessageSeverity.Information: return "Images/Information.png";
					case MessageSeverity.Warning: return "Images/Warning.png";
					case MessageSeverity.Error: return "Images/fail.png";
				}
			}

			// Default for unknown or missing severity, so the banner always has an image.
			return "Images/Information.png";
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
			// The icon binding is one-way, so there is nothing to convert back.
			throw new NotSupportedException();
		}

		#endregion
	}
}
