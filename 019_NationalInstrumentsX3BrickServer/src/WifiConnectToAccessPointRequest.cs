namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// WifiConnectToAccessPoint request class.
    /// </summary>
    public class WifiConnectToAccessPointRequest : BrickServerRequest
    {
        /// <summary>
        /// Gets or sets the ssid of the desired access point.
        /// </summary>
        public string SSID { get; set; }

        /// <summary>
        /// Gets or sets the optional security pin for the access point.
        /// Leave as null or empty string if no pin is required.
        /// </summary>
        public string Pin { get; set; }
    }
}
