namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>Defines the metric scaling prefix</summary>
    public enum MetricPrefix
    {
        /// <summary>The metric prefix identifying a 10 to the minus 12 scaling factor</summary>
        Pico,

        /// <summary>The metric prefix identifying a 10 to the minus 9 scaling factor</summary>
        Nano,

        /// <summary>The metric prefix identifying a 10 to the minus 6 scaling factor</summary>
        Micro,

        /// <summary>The metric prefix identifying a 10 to the minus 3 scaling factor</summary>
        Milli,

        /// <summary>The metric prefix identifying a 10 to the 0 scaling factor</summary>
        Unit,

        /// <summary>The metric prefix identifying a 10 to the 3 scaling factor</summary>
        Kilo,

        /// <summary>The metric prefix identifying a 10 to the 6 scaling factor</summary>
        Mega,

        /// <summary>The metric prefix identifying a 10 to the 9 scaling factor</summary>
        Giga,

        /// <summary>The metric prefix identifying a 10 to the 12 scaling factor</summary>
        Tera
    }
}
