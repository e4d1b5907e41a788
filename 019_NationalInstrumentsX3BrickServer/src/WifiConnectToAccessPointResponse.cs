namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Encapsulates the result of an attempted wifi connection.
    /// </summary>
    public enum WifiConnectionStatus
    {
        /// <summary>
        /// Could not even try to connect.
        /// </summary>
        UnknownFailure = 0,
        /// <summary>
        /// There was a problem interacting with the api to the wifi adapter.
        /// </summary>
        CommandFailure = 1,
        /// <summary>
        /// Connection was set in the profile. It will attempt to connect whenever
        /// it is in a usable network.
        /// </summary>
        Success = 2,
        /// <summary>
        /// The encryption password required to connect was invalid.
        /// </summary>
        InvalidPassword = 3
    }

    /// <summary>
    /// WifiConnectToAccessPointResponse message class
    /// </summary>
    public class WifiConnectToAccessPointResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets success.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets or sets status.
        /// </summary>
        public WifiConnectionStatus Status { get; set; }
    }
}
