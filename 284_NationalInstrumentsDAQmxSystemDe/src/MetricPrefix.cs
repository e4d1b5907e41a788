namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Metric prefix enumeration
    /// </summary>
    public enum MetricPrefix
    {
        /// <summary>
        ///  0.000000000000000000001
        /// </summary>
        Zepto = 0,

        /// <summary>
        /// 0.000000000000000001
        /// </summary>
        Atto = 1,

        /// <summary>
        /// 0.000000000000001
        /// </summary>
        Femto = 2,

        /// <summary>
        /// 0.000000000001
        /// </summary>
        Pico = 3,

        /// <summary>
        /// 0.000000001
        /// </summary>
        Nano = 4,

        /// <summary>
        /// 0.000001
        /// </summary>
        Micro = 5,

        /// <summary>
        ///  0.001
        /// </summary>
        Milli = 6,

        /// <summary>
        /// No prefix; the unit itself
        /// </summary>
        Unit = 7,

        /// <summary>
        /// 1 000
        /// </summary>
        Kilo = 8,

        /// <summary>
        /// 1 000 000
        /// </summary>
        Mega = 9,

        /// <summary>
        /// 1 000 000 000
        /// </summary>
        Giga = 10,

        /// <summary>
        /// 1 000 000 000 000
        /// </summary>
        Tera = 11
    }
}
