namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Describes how to format double values in this control.
    /// </summary>
    public enum DoubleFormattingMode
    {
        /// <summary>
        /// No specific formatting mode.
        /// </summary>
        None,

        /// <summary>
        /// Uses a number of significant digits.
        /// </summary>
        SignificantDigits,
        /// <summary>
        /// Use the DigitsOfPrecision
        /// </summary>
        DigitsOfPrecision,

        /// <summary>
        /// Uses a number of significant digits, with the metric prefix that shows one to three digits before the point.
        /// </summary>
        CompactNumerals
    }
}
