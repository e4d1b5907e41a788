namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// Wireless LAN Connection Status
    /// </summary>
    public enum WlanConnectionStatus
    {
        /// <summary>
        /// Not connected
        /// </summary>
        NotConnected = 0,

        /// <summary>
        /// Connected
        /// </summary>
        Connected = 1,

        /// <summary>
        /// Associating
        /// </summary>
        Associating = 2,

        /// <summary>
        /// Authenticating
        /// </summary>
        Authenticating = 3,

        /// <summary>
        /// Some sort of connection error.
        /// </summary>
        ConnectionFailed = 4,

        /// <summary>
        /// Connection Failed due to authentication failure.
        /// </summary>
        AuthenticationFailed = 5,

        /// <summary>
        /// Scanning
        /// </summary>
        Scanning = 6
    }
}
