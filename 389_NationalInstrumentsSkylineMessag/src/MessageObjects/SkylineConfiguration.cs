namespace NationalInstruments.Skyline.MessageBus.MessageObjects
{
    /// <summary>
    ///     Configuration for connection to Skyline.
    /// </summary>
    public class SkylineConfiguration
    {
        /// <summary>
        ///     Constructs a <see cref="SkylineConfiguration" />.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public SkylineConfiguration()
        {
        }

        /// <summary>
        ///     The ID of the Skyline configuration.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        ///     The display name of the Skyline configuration.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///     The connection type of the Skyline configuration.
        /// </summary>
        public SkylineConnectionType ConnectionType { get; set; }

        /// <summary>
        ///     The name of the Exchange the Skyline configuration.
        /// </summary>
        public string ExchangeName { get; set; }

        /// <summary>
        ///     The host of the Skyline configuration.
        /// </summary>
        public string Host { get; set; }

        /// <summary>
        ///     The virtual host of the Skyline configuration.
        /// </summary>
        public string VirtualHost { get; set; }

        /// <summary>
        ///     The port of the Skyline configuration.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        ///     The user of the Skyline configuration.
        /// </summary>
        public string User { get; set; }

        /// <summary>
        ///     The password of the Skyline configuration.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///     Set whether to use TLS for the Skyline configuration.
        /// </summary>
        public bool UseTls { get; set; }

        /// <summary>
        ///     The TLS server name if TLS is used for connection.
        /// </summary>
        public string TlsServerName { get; set; }

        /// <summary>
        ///     The path to the certificate if TLS is used for connection.
        /// </summary>
        public string CertPath { get; set; }
    }
}
