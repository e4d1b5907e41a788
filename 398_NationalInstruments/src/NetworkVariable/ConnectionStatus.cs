namespace NationalInstruments.NetworkVariable
{
    /// <summary>
    /// Enumeration of network variable connection status values.
    /// </summary>
    public enum ConnectionStatus
    {
        /// <summary>
        /// Connection is attempting to connect.
        /// </summary>
        Connecting = 1,

        /// <summary>
        /// Connection is connected.
        /// </summary>
        Connected = 2,

        /// <summary>
        /// Connection is disconnected.
        /// </summary>
        Disconnected = 3,
    }
}
