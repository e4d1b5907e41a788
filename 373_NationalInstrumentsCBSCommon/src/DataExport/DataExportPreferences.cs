/*
 * Keeps the user's CSV export choices for decimal symbol, list separator and date format as stored
 * enum preferences. Each *AsString property converts its choice into the literal text the CSV
 * store expects. That property reads the preference and the current culture anew on every call, so
 * SystemDefault follows the culture in effect at that moment. DataExportPreferencesProvider adds
 * the Export page to the user preferences, built by DataExportPreferencesPage.
 */
using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
    public static class DataExportPreferences
    {
        /// <summary>
        /// These strings are the keys the values are stored under. A changed key no longer finds
        /// values saved under the old one.
        /// </summary>
        private const string CsvExportDecimalSymbolPreferenceName = "CsvExportDecimalSymbol";
        private const string CsvExportListSeparatorPreferenceName = "CsvExportListSeparator";
        private const string CsvExportDatePreferenceName = "CsvExportDateFormat";

        public static SupportedCsvExportDecimalSymbol CsvExportDecimalSymbol
        {
            get
            {
                // SystemDefault is the fallback passed to the lookup when nothing has been stored
                // under the key.
                return PreferencesHelper.GetPreference(typeof(DataExportPreferences),
                    CsvExportDecimalSymbolPreferenceName, SupportedCsvExportDecimalSymbol.SystemDefault);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(DataExportPreferences), CsvExportDecimalSymbolPreferenceName, value);
            }
        }

        public static SupportedCsvExportListSeparator CsvExportListSeparator
        {
            get
            {
                return PreferencesHelper.GetPreference(typeof(DataExportPreferences),
                    CsvExportListSeparatorPreferenceName, SupportedCsvExportListSeparator.SystemDefault);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(DataExportPreferences), CsvExportListSeparatorPreferenceName, value);
            }
        }

        public static SupportedCsvExportDateFormat CsvExportDateFormat
        {
            get
            {
                return PreferencesHelper.GetPreference(typeof(DataExportPreferences),
                    CsvExportDatePreferenceName, SupportedCsvExportDateFormat.SystemDefault);
            }
            set
            {
                PreferencesHelper.SetPreference(typeof(DataExportPreferences), CsvExportDatePreferenceName, value);
            }
        }

        public static string CsvExportDecimalSymbolAsString
        {
            get
            {
                // The return after the switch covers values that match no case, such as a stored
                // number outside the enum. It treats them like SystemDefault.
                switch (CsvExportDecimalSymbol)
                {
                    case SupportedCsvExportDecimalSymbol.SystemDefault:
                        return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    case SupportedCsvExportDecimalSymbol.Comma:
                        return ",";
                    case SupportedCsvExportDecimalSymbol.Period:
                        return ".";
                }
                return System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            }
        }

        public static string CsvExportListSeparatorAsString
        {
            get
            {
                switch (CsvExportListSeparator)
                {
                    // SystemDefault uses the culture's list separator, which is ";" in many
                    // cultures whose decimal symbol is a comma.
                    case SupportedCsvExportListSeparator.SystemDefault:
                        return CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                    case SupportedCsvExportListSeparator.CommaDelimited:
                        return ",";
                    case SupportedCsvExportListSeparator.SemicolonDelimited:
                        return ";";
                    case SupportedCsvExportListSeparator.TabDelimited:
                        return "\t";
                }
                return CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            }
        }

        public static string CsvExportDateFormatAsString
        {
            get
            {
                switch (CsvExportDateFormat)
                {
                    case SupportedCsvExportDateFormat.SystemDefault:
                        // SystemDefault converts the culture's short date pattern, whereas the
                        // fixed choices always use two-digit day and month.
                        return CsvFormatSettings.ShortDatePatternToCsvStoreDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                    case SupportedCsvExportDateFormat.MonthDayYear:
                        return "MM/DD/YYYY";
                    case SupportedCsvExportDateFormat.DayMonthYear:
                        return "DD/MM/YYYY";
                    case SupportedCsvExportDateFormat.YearMonthDay:
                        return "YYYY/MM/DD";
                }
                return CsvFormatSettings.ShortDatePatternToCsvStoreDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
            }
        }
    }

    /// <summary>
    /// ExportId is published as part metadata under the key "ExportIdentifier".
    /// </summary>
    [ExportUserPreferences(Weight = 0.005)]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", ExportId)]
    public class DataExportPreferencesProvider : UserPreferencesProvider
    {
        public const String ExportId = "{34FE4F23-1EB4-46D7-8B3D-14B1D2FF09D8}";

        /// <summary>
        /// Gets the preferences page name.
        /// </summary>
        public override string PreferencesPageName => Resources.LocalizedStrings.Export;

        /// <summary>
        /// Creates the preference page.
        /// </summary>
        /// <returns>
        /// The user preferences custom page.
        /// </returns>
        public override UserPreferencesPage CreatePage()
        {
            // Each call builds a new page instance.
            return new DataExportPreferencesPage();
        }

    }
}
