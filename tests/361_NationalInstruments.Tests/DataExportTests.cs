/*
 * Checks how CSV export settings are built, once from the user's static data export preferences
 * and once from values passed in directly, by reading the store parameter XML and the full
 * date-time format they produce.
 */
using NationalInstruments.CBSCommon.DataExport;
using Xunit;

namespace NationalInstruments.CBSCommon.Tests
{
    /// <summary>
    /// The CSV format a TDMS file is exported in: the decimal symbol, list separator and date format of the user's
    /// data export preferences, handed to the CSV store as its parameters.
    /// </summary>
    public class DataExportTests
    {
        [Fact]
        public void TheCsvStoreParametersComeFromTheExportPreferences()
        {
            // The preferences are static, so the finally block puts both back to SystemDefault
            // even if an assertion fails, which keeps other tests on the defaults.
            try
            {
                DataExportPreferences.CsvExportDecimalSymbol = SupportedCsvExportDecimalSymbol.Comma;
                DataExportPreferences.CsvExportListSeparator = SupportedCsvExportListSeparator.SemicolonDelimited;

                var settings = CsvFormatSettings.FromDataExportPreferences();

                Assert.Equal(SupportedCsvExportDecimalSymbol.Comma, DataExportPreferences.CsvExportDecimalSymbol);
                Assert.StartsWith("<delimiter>;</delimiter><decimalpoint>,</decimalpoint><encoding>utf8</encoding>", settings.AdditionalStoreParameterXmlString);
                Assert.EndsWith(" hh:mm:ss,ffffff", settings.FullDateTimeFormat);
            }
            finally
            {
                DataExportPreferences.CsvExportDecimalSymbol = SupportedCsvExportDecimalSymbol.SystemDefault;
                DataExportPreferences.CsvExportListSeparator = SupportedCsvExportListSeparator.SystemDefault;
            }
        }

        [Fact]
        public void ACommaListSeparatorKeepsAPeriodInTheTimeFraction()
        {
            var settings = new CsvFormatSettings(",", ",", "DD/MM/YYYY");

            // Here the time fraction keeps a period, whereas the comma decimal preference in the
            // test above put a comma before ffffff.
            Assert.Equal("DD/MM/YYYY hh:mm:ss.ffffff", settings.FullDateTimeFormat);
            // Converting a store date format maps DD to dd, YYYY to yyyy and hh to the 24-hour HH.
            Assert.Equal("dd/MM/yyyy HH:mm:ss", CsvFormatSettings.CsvStoreDateFormatToDateTimeFormat("DD/MM/YYYY hh:mm:ss"));
        }
    }
}
