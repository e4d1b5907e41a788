namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the role of a device in synchronization.
    /// </summary>
    internal enum SyncType
    {
        /// <summary>
        /// None is the shared None code. Master and Slave are consecutive.
        /// </summary>
        None = 10230,
        Master = 15888,
        Slave = 15889
    }
}
