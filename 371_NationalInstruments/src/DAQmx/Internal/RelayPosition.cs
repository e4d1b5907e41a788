namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the state of the switch relays.
    /// </summary>
    internal enum RelayPosition
    {
        /// <summary>
        /// The relay is not connected.
        /// </summary>
        tRelayPositionOpen = 10437,
        /// <summary>
        /// The relay is connected.
        /// </summary>
        tRelayPositionClosed = 10438
    }
}
