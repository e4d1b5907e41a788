/*
 * Holds the list separator, decimal separator and date format chosen for a CSV export. It turns
 * them into the XML store-parameter string that CsvExportAdaptor passes when it creates the file.
 */
using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.CBSCommon.DataExport
{
    public class CsvFormatSettings
    {
        public string ListSeparator { get; }
        public string NumberDecimalSeparator { get; }
        public string DateFormat { get; }
        public string AdditionalStoreParamXmlString
        {
            get
            {
                // With a comma delimiter, the fractional-seconds separator in the time format is
                // forced to "." so it cannot clash with the delimiter. Otherwise it follows the
                // decimal separator: for example ";" and "," give "hh:mm:ss,fff".
                var decimalPoint = ListSeparator == "," ? "." : NumberDecimalSeparator;

                return $"<delimiter>{ListSeparator}</delimiter>" +
                    $"<decimalpoint>{NumberDecimalSeparator}</decimalpoint>" +
                    $"<encoding>utf8</encoding>" +
                    $"<timeformat>{DateFormat} hh:mm:ss{decimalPoint}fff</timeformat>";
            }
        }

        public CsvFormatSettings(string listSeparator, string numberDecimalSeparator, string dateFormat)
        {
            ListSeparator = listSeparator;
            NumberDecimalSeparator = numberDecimalSeparator;
            DateFormat = dateFormat;
        }

        /// <summary>
        /// "Convert shortDatePattern from CurrentCulture to Csv Store Date Format"
        /// Examples:
        /// Standard Gregorian Calendar - shortDatePattern: "M/d/yyyy" -> "M/D/YYYY"
        /// Standard Gregorian Calendar - shortDatePattern: "dd/MM/yyyy" -> "DD/MM/YYYY"
        /// Standard Gregorian Calendar - shortDatePattern: "yyyy/MM/dd" -> "YYYY/MM/DD"
        /// </summary>
        public static string ShortDatePatternToCsvStoreDateFormat(string shortDatePattern)
        {
            // Only d and y are upper-cased, while M and the separators stay as they are. For
            // example, "dd.MM.yyyy" becomes "DD.MM.YYYY".
            return shortDatePattern.Replace('d', 'D')
                .Replace('y', 'Y');
        }
    }
}
