namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represent the allowed date formats for our CSV export.
    /// </summary>
    public enum SupportedCsvExportDateFormat
    {
        /// <summary>
        /// The system default date format.
        /// </summary>
        SystemDefault,

        /// <summary>
        /// The month day year date format.
        /// </summary>
        MonthDayYear,

        /// <summary>
        /// The day month year date format.
        /// </summary>
        DayMonthYear,

        /// <summary>
        /// The year month day date format.
        /// </summary>
        YearMonthDay
    }
}
