namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Defines all possible valid values of the ReadDataType property.
    /// </summary>
    internal enum ReadDataType
    {
        /// <summary>
        /// 8-bit integers. For example, use this enumeration value when you use the DAQmx Read
        /// VI to read raw data from a 32-bit counter input task.
        /// </summary>
        I8 = 1,

        /// <summary>
        /// 16-bit integers for all representable voltage values.
        /// </summary>
        I16 = 2,

        /// <summary>
        /// 32-bit integers for voltage values representable by some devices.
        /// </summary>
        I32 = 4,

        /// <summary>
        /// 64-bit floating-point numbers, voltages for all practical input ranges.
        /// </summary>
        F64 = 8,
    }
}
