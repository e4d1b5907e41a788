using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Specifies the horizontal axis type of a sampling probe.
    /// </summary>
    public enum HorizontalAxisType
    {
        /// <summary>
        /// Time as the horizontal axis.
        /// </summary>
        Time,
        /// <summary>
        /// Iterations as the horizontal axis.
        /// </summary>
        Iterations
    }
}
