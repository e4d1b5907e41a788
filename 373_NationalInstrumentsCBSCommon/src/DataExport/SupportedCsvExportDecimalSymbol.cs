namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represent the allowed decimal symbols for our CSV export.
    /// </summary>
    public enum SupportedCsvExportDecimalSymbol
    {
        /// <summary>
        /// The system default decimal symbol.
        /// </summary>
        SystemDefault,

        /// <summary>
        /// Comma.
        /// </summary>
        Comma,

        /// <summary>
        /// Period.
        /// </summary>
        Period
    }
}
