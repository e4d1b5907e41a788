using NationalInstruments.DataManagement;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// The metric prefixes for the units.
    /// </summary>
    public enum MetricPrefix
    {
        /// <summary>
        /// pico.
        /// </summary>
        Pico,

        /// <summary>
        /// Nano.
        /// </summary>
        Nano,

        /// <summary>
        /// micro.
        /// </summary>
        Micro,

        /// <summary>
        /// milli.
        /// </summary>
        Milli,

        /// <summary>
        /// unit.
        /// </summary>
        Unit,

        /// <summary>
        /// kilo.
        /// </summary>
        Kilo,

        /// <summary>
        /// mega.
        /// </summary>
        Mega,

        /// <summary>
        /// giga.
        /// </summary>
        Giga,

        /// <summary>
        /// tera.
        /// </summary>
        Tera
    }
}
