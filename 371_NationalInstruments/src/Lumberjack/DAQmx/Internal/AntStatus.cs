namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Represents the NavAntStatus.
    /// </summary>
    internal enum AntStatus
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 12588,

        /// <summary>
        /// Normal
        /// </summary>
        Normal = 10459,

        /// <summary>
        /// Absent
        /// </summary>
        Absent = 15994,

        /// <summary>
        /// Overcurrent
        /// </summary>
        Overcurrent = 15995
    }
}
