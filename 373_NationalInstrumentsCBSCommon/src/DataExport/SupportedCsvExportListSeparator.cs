namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represent the allowed list separators for our CSV export.
    /// </summary>
    public enum SupportedCsvExportListSeparator
    {
        /// <summary>
        /// The system default list separator.
        /// </summary>
        SystemDefault,

        /// <summary>
        /// Comma delimited format.
        /// </summary>
        CommaDelimited,

        /// <summary>
        /// Semicolon delimited format.
        /// </summary>
        SemicolonDelimited,

        /// <summary>
        /// Tab delimited list format.
        /// </summary>
        TabDelimited
    }
}
