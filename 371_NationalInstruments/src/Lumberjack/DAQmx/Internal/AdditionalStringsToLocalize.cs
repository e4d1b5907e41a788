namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specify string read should be localized.
    /// </summary>
    internal enum AdditionalStringsToLocalize
    {
        /// <summary>
        /// Decimal Symbol
        /// </summary>
        DecimalSymbol,

        /// <summary>
        /// List Separator
        /// </summary>
        ListSeparator,

        /// <summary>
        /// Digit Grouping Symbol
        /// </summary>
        DigitGroupingSymbol
    }
}
