namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Specifies the type of comparison to perform between the analog signal from your device 
    /// and the value you specify.
    /// </summary>
    internal enum AnalogComparisonType
    {
        /// <summary>
        /// Sends an encoder signal to a counter when the analog signal from your 
        /// device is above the upper limit or below the lower limit.
        /// </summary>
        Edge = 10422,

        /// <summary>
        /// Sends an encoder signal to a counter when the analog signal from your 
        /// device is inside or outside the range defined by the two limits.
        /// </summary>
        Window = 10423
    }
}
