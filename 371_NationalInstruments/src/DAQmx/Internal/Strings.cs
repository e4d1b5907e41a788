namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a localized string.
    /// </summary>
    internal enum Strings
    {
        /// <summary>
        /// Plain ordinals that match the order of AdditionalStringsToLocalize, so the two enums can
        /// be mapped by numeric value.
        /// </summary>
        DecimalSymbol = 0,
        ListSeparator = 1,
        DigitGroupingSymbol = 2
    }
}
