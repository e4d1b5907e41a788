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
        DigitsOfPrecision
    }
}
