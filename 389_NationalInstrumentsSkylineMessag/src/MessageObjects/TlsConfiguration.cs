using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.MessageObjects
{
    /// <summary>
    ///     Holds the TLS configuration that a certificate will be tested against.
    /// </summary>
    public class TlsConfiguration
    {
        /// <summary>
        ///     Constructs a <see cref="TlsConfiguration" />.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        public TlsConfiguration()
        {
        }

        /// <summary>
        ///     The Subject Alternative Names (SAN) to check certificates against.
        /// </summary>
        public List<string> SubjectAltNames { get; set; }
    }
}
