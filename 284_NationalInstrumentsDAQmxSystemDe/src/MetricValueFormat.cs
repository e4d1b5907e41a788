namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Describes how a value with units and prefixes should be formatted
    /// </summary>
    public enum MetricValueFormat
    {
        /// <summary>
        /// The value itself, without prefix, but using ValueMultiplier if there is one
        /// </summary>
        ValueOnly,

        /// <summary>
        /// The value itself, with the current prefix (scaled via ValueMultiplier)
        /// </summary>
        ValueWithPrefix
    }
}
