namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the logic family.
    /// </summary>
    internal enum LogicFamily
    {
        /// <summary>
        /// Logic family is 2.5 V.
        /// </summary>
        LogicFamily2Point5V = 14620,

        /// <summary>
        /// Logic family is 3.3 V.
        /// </summary>
        LogicFamily3Point3V = 14621,

        /// <summary>
        /// Logic family is 5 V
        /// </summary>
        LogicFamily5V = 14619
    }
}
