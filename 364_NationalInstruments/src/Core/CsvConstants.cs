using System.Globalization;
namespace NationalInstruments.Core
{
    /// <summary>
    /// Csv related constants
    /// </summary>
    public static class CsvConstants
    {
        /// <summary>
        /// The default file extension to use with Csv files.
        /// </summary>
        public static readonly string DefaultFileExtension = ".csv";

        /// <summary>
        /// Default separator (as determined by current culture used, and not cached).
        /// </summary>
        public static readonly string DefaultSeparator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

        /// <summary>
        /// A file dialog filter for CSV files.
        /// </summary>
        /// <example>CSV File (*.csv)|*.csv</example>
        public static readonly string FileNameFilterDescription = StringUtilities.MakeFileNameFilter(Core.Resources.LocalizedStrings.CsvConstants_FileFilterDescription, DefaultFileExtension);
    }
}
