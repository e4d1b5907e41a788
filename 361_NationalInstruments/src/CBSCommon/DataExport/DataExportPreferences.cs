/*
 * Stores three CSV export choices as user preferences and turns each into the text an exporter
 * writes: the decimal symbol, the list separator and the date format. Each property reads and
 * writes through PreferencesHelper, keyed by the class type and a fixed name, with SystemDefault
 * as the fallback. The AsString properties map the stored choice to a literal. For SystemDefault,
 * and for any value outside the named members, they use the current culture's setting instead. A
 * provider class registers a preferences page named from localized strings and creates that page
 * on request.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Core;
using NationalInstruments.Shell;

using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ConfigurationUI.Resources;

namespace NationalInstruments.CBSCommon.DataExport
{
	public static class DataExportPreferences
	{
		/// <summary>
		/// Names under which each choice is stored and read back; a property's getter and setter
		/// must use the same name.
		/// </summary>
		const string CsvExportDecimalSymbolPreferenceName = "CsvExportDecimalSymbol";
		const string CsvExportListSeparatorPreferenceName = "CsvExportListSeparator";
		const string CsvExportDatePreferenceName = "CsvExportDateFormat";

		public static SupportedCsvExportDecimalSymbol CsvExportDecimalSymbol
		{
			get
			{
				// SystemDefault is the value passed as the fallback when nothing has been saved
				// under this name.
				return PreferencesHelper.GetPreference<SupportedCsvExportDecimalSymbol>(typeof(DataExportPreferences),
																				  CsvExportDecimalSymbolPreferenceName,
																				  SupportedCsvExportDecimalSymbol.SystemDefault);
			}
			set
			{
				PreferencesHelper.SetPreference(typeof(DataExportPreferences),
											  CsvExportDecimalSymbolPreferenceName,
											  value);
			}
		}

		public static SupportedCsvExportListSeparator CsvExportListSeparator
		{
			get
			{
				return PreferencesHelper.GetPreference<SupportedCsvExportListSeparator>(typeof(DataExportPreferences),
																				  CsvExportListSeparatorPreferenceName,
																				  SupportedCsvExportListSeparator.SystemDefault);
			}
			set
			{
				PreferencesHelper.SetPreference(typeof(DataExportPreferences),
											  CsvExportListSeparatorPreferenceName,
											  value);
			}
		}

		public static SupportedCsvExportDateFormat CsvExportDateFormat
		{
			get
			{
				return PreferencesHelper.GetPreference<SupportedCsvExportDateFormat>(typeof(DataExportPreferences),
																				  CsvExportDatePreferenceName,
																				  SupportedCsvExportDateFormat.SystemDefault);
			}
			set
			{
				PreferencesHelper.SetPreference(typeof(DataExportPreferences),
											  CsvExportDatePreferenceName,
											  value);
			}
		}

		public static string CsvExportDecimalSymbolAsString
		{
			get
			{
				// A stored Comma yields "," whatever the culture. SystemDefault defers to the
				// current culture at the moment of the read, so its result can differ between
				// threads with different cultures.
				switch (CsvExportDecimalSymbol)
				{
					case SupportedCsvExportDecimalSymbol.SystemDefault:
						return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					case SupportedCsvExportDecimalSymbol.Comma:
						return ",";
					case SupportedCsvExportDecimalSymbol.Period:
						return ".";
					// Reached by enum values outside the named members, which are treated like
					// SystemDefault.
					default:
						return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				}
			}
		}

		public static string CsvExportListSeparatorAsString
		{
			get
			{
				switch (CsvExportListSeparator)
				{
					case SupportedCsvExportListSeparator.SystemDefault:
						// The culture's list separator is read fresh on each access, like the
						// decimal symbol.
						return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
					case SupportedCsvExportListSeparator.CommaDelimited:
						return ",";
					case SupportedCsvExportListSeparator.SemicolonDelimited:
						return ";";
					case SupportedCsvExportListSeparator.TabDelimited:
						return "\t";
					default:
						return System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
				}
			}
		}

		public static string CsvExportDateFormatAsString
		{
			get
			{
				switch (CsvExportDateFormat)
				{
					case SupportedCsvExportDateFormat.SystemDefault:
						// The current culture's short date pattern is passed through
						// CsvFormatSettings rather than returned as is.
						return CsvFormatSettings.ShortDatePatternToCsvStoreDateFormat(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
					case SupportedCsvExportDateFormat.MonthDayYear:
						// The fixed choices return literal pattern text with upper-case day and
						// year tokens, the same for every culture.
						return "MM/DD/YYYY";
					case SupportedCsvExportDateFormat.DayMonthYear:
						return "DD/MM/YYYY";
					case SupportedCsvExportDateFormat.YearMonthDay:
						return "YYYY/MM/DD";
					default:
						return CsvFormatSettings.ShortDatePatternToCsvStoreDateFormat(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
				}
			}
		}
	}

	/// <summary>
	/// Defines a data export preferences provider.
	/// </summary>
	[ExportUserPreferences(Weight = 0.005)]
	[PartMetadata("ExportIdentifier", ExportId)]
	public class DataExportPreferencesProvider : UserPreferencesProvider
	{
		/// <summary>
		/// Declares the preferences provider to be a UI provider with identifier "{34FE4F23-1EB4-46D7-8B3D-14B1D2FF09D8}".
		/// </summary>
		public const string ExportId = "{34FE4F23-1EB4-46D7-8B3D-14B1D2FF09D8}";

		/// <summary>
		/// Gets the name of the preferences page.
		/// </summary>
		public override string PreferencesPageName
		{
			get
			{
				// The page title comes from the localized string resources.
				return LocalizedStrings.Export;
			}
		}

		/// <summary>
		/// Creates an instance of the preferences page.
		/// </summary>
		public override IUserPreferencesPage CreatePage()
		{
			// A new page object is created on every call; nothing is cached here.
			return new DataExportPreferencesPage();
		}
	}
}
