/*
 * Maps the SMFont.SystemFamily marker to a localized display name for display and maps that name
 * back on edit, passing every other family string through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Restricted.Controls.Design
{
	/// <summary>
	/// Convert system font to SystemFontDisplayName
	/// </summary>
	class SMFontFamilyConverter : IValueConverter
	{
		/// <inheritdoc />
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Non-string values become null through the as cast.
			string family = value as string;
			if (family == SMFont.SystemFamily)
			{
				return LocalizedStrings.SMFontFamilyConverter_SystemFontDisplayName;
			}
			else
			{
				return family;
			}
		}

		/// <inheritdoc />
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			string family = value as string;

			// The match is exact equality with the localized text, so a typed family name equal to
			// that text also turns into the system family.
			if (family == LocalizedStrings.SMFontFamilyConverter_SystemFontDisplayName)
			{
				//Revert back to the system font family
				return SMFont.SystemFamily;
			}

			return family;
		}
	}
}
