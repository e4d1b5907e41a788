namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// ConnectDeviceResponse message class.
    /// </summary>
    public class ConnectDeviceResponse : BrickServerResponse
    {
        /// <summary>
        /// Gets or sets the response connection result.
        /// </summary>
        public ConnectionResult Result { get; set; }
        /// <summary>
        /// Gets or sets the connected transport.
        /// </summary>
        public string ConnectedTransport { get; set; }
        /// <summary>
        /// Gets or sets the firmware version string.
        /// </summary>
        public string FirmwareVersionString { get; set; }
    }
}
