namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Mode used to format double values in table columns.
    /// </summary>
    public enum DoubleFormattingMode
    {
        /// <summary>
        /// No formatting.
        /// </summary>
        None,

        /// <summary>
        /// Use Significant Digits.
        /// </summary>
        SignificantDigits,

        /// <summary>
        /// Use Digits of Precision.
        /// </summary>
        DigitsOfPrecision
    }
}
