namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the synchronization mode.
    /// </summary>
    internal enum SyncMode
    {
        /// <summary>
        /// None is the shared code used by the other None members. Receive and SendAndReceive are
        /// consecutive.
        /// </summary>
        None = 10230,
        Receive = 10452,
        SendAndReceive = 10453
    }
}
