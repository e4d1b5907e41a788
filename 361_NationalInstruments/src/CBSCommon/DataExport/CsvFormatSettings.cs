using System;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represents the settings of csv file formatting
    /// </summary>
    public class CsvFormatSettings
    {
        /// <summary>
        /// Gets the list separator
        /// </summary>
        public string ListSeparator { get; }

        /// <summary>
        /// Gets the number decimal separator
        /// </summary>
        public string NumberDecimalSeparator { get; }

        /// <summary>
        /// Gets the date format
        /// </summary>
        public string DateFormat { get; }

        /// <summary>
        /// Gets the full datetime format; the time decimal separator is a period when the list separator is a comma, otherwise NumberDecimalSeparator
        /// </summary>
        public string FullDateTimeFormat
        {
            get
            {
                // A comma list separator forces a period in the seconds fraction, which keeps a
                // comma decimal symbol from splitting the time into two fields. E.g. list ",",
                // decimal "," and date "DD/MM/YYYY" give "DD/MM/YYYY hh:mm:ss.ffffff"; with list
                // ";" the result is "DD/MM/YYYY hh:mm:ss,ffffff".
                var timeDecimalSeparator = ListSeparator == ","
                    ? "."
                    : NumberDecimalSeparator;
                return $"{DateFormat} hh:mm:ss{timeDecimalSeparator}ffffff";
            }
        }

        /// <summary>
        /// Gets the usi store parameter string for csv export channel group
        /// </summary>
        public string AdditionalStoreParameterXmlString => $"<delimiter>{ListSeparator}</delimiter><decimalpoint>{NumberDecimalSeparator}</decimalpoint><encoding>utf8</encoding><timeformat>{FullDateTimeFormat}</timeformat>";

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvFormatSettings"/> class.
        /// </summary>
        /// <param name="listSeparator">The list separator</param>
        /// <param name="numberDecimalSeparator">The number decimal separator</param>
        /// <param name="dateFormat">The date format</param>
        public CsvFormatSettings(string listSeparator, string numberDecimalSeparator, string dateFormat)
        {
            ListSeparator = listSeparator;
            NumberDecimalSeparator = numberDecimalSeparator;
            DateFormat = dateFormat;
        }

        /// <summary>
        /// Creates CsvFormatSettings instance from current export preferences
        /// </summary>
        /// <returns>Export preferences using csv settings</returns>
        public static CsvFormatSettings FromDataExportPreferences()
        {
            // The three strings are read from the preferences at call time; later preference
            // changes do not affect this instance.
            return new CsvFormatSettings(DataExportPreferences.CsvExportListSeparatorAsString,
                DataExportPreferences.CsvExportDecimalSymbolAsString,
                DataExportPreferences.CsvExportDateFormatAsString);
        }

        /// <summary>
        /// Converts short date string (e.g Windows culture short date) to usi date format string
        /// </summary>
        /// <param name="shortDatePattern">Date pattern, see official microsoft documantation for short date string</param>
        /// <returns>Usi date foramt string</returns>
        public static string ShortDatePatternToCsvStoreDateFormat(string shortDatePattern)
        {
            // Only d and y change case and M stays as it is, e.g. "dd/MM/yyyy" gives "DD/MM/YYYY".
            return shortDatePattern.Replace('d', 'D').Replace('y', 'Y');
        }

        /// <summary>
        /// Converts usi date foramt string to Windows date time format string
        /// </summary>
        /// <param name="dateTimePattern">Csv store date format string</param>
        /// <returns>General windows date/time foramt string</returns>
        public static string CsvStoreDateFormatToDateTimeFormat(string dateTimePattern)
        {
            // Also turns h into H, the .NET 24-hour specifier, so "DD/MM/YYYY hh:mm:ss" gives
            // "dd/MM/yyyy HH:mm:ss". This makes it not the inverse of
            // ShortDatePatternToCsvStoreDateFormat.
            return dateTimePattern.Replace('D', 'd').Replace('Y', 'y').Replace('h', 'H');
        }
    }
}
