using NationalInstruments.SystemsManagement.Ip.Json;

namespace NationalInstruments.SystemsManagement.Ip
{
    /// <summary>Represents the network interface details object</summary>
    public class InterfaceDetails
    {
        /// <summary>Creates a network interface details object</summary>
        /// <param name="label">The label of the interface (usually the interface name)</param>
        /// <param name="connectionId">The connection id of the interface</param>
        /// <param name="macAddress">The MAC address of the interface</param>
        /// <param name="isWireless">Is the connection wireless</param>
        /// <param name="isEnabled">Is the connection enabled</param>
        /// <param name="ipv4Configuration">The IPv4 configuration details of the interface</param>
        /// <param name="ipv6Configuration">The IPv6 configuration details of the interface</param>
        public InterfaceDetails(string label, string connectionId, string macAddress, bool isWireless, bool isEnabled, Ipv4Configuration ipv4Configuration, Ipv6Configuration ipv6Configuration)
        {
            Label = label;
            ConnectionId = connectionId;
            MacAddress = macAddress;
            IsWireless = isWireless;
            IsEnabled = isEnabled;
            Ipv4Configuration = ipv4Configuration;
            Ipv6Configuration = ipv6Configuration;
        }

        /// <summary>
        /// Maps the wire object, accepting either of two field names for the label and the MAC
        /// address.
        /// </summary>
        internal InterfaceDetails(InterfaceDetailsJson jsonObj)
        {
            // A null entry in the interfaces array is treated as a malformed response and throws
            // SystemsManagementException.
            Utilities.CheckResponseNonNullAndThrow(jsonObj);
            // "label" wins over "name" when both are present; with neither, Label is null.
            Label = jsonObj.label ?? jsonObj.name;
            ConnectionId = jsonObj.connectionid;
            // "hwaddr" wins over "hwaddress"; CreateJsonObject writes only "hwaddr".
            MacAddress = jsonObj.hwaddr ?? jsonObj.hwaddress;
            IsWireless = jsonObj.wireless;
            IsEnabled = jsonObj.up;
            // An absent ipv4 or ipv6 block stays null instead of becoming an empty configuration.
            Ipv4Configuration = jsonObj.ipv4 == null ? null : new Ipv4Configuration(jsonObj.ipv4);
            Ipv6Configuration = jsonObj.ipv6 == null ? null : new Ipv6Configuration(jsonObj.ipv6);
        }

        /// <summary>Gets the label</summary>
        public string Label { get; internal set; }

        /// <summary>Gets the connection id</summary>
        public string ConnectionId { get; internal set; }

        /// <summary>Gets the MAC address</summary>
        public string MacAddress { get; internal set; }

        /// <summary>Represents whether or not the connection is wireless</summary>
        public bool IsWireless { get; internal set; }

        /// <summary>Represents whether or not the interface is enabled</summary>
        public bool IsEnabled { get; internal set; }

        /// <summary>Gets the IPv4 configuration or null</summary>
        public Ipv4Configuration Ipv4Configuration { get; internal set; }

        /// <summary>Gets the IPv6 configuration or null</summary>
        public Ipv6Configuration Ipv6Configuration { get; internal set; }

        /// <summary>
        /// Writes "label" and "hwaddr" only, so re-parsing the output takes the same values through
        /// the preferred fields.
        /// </summary>
        internal InterfaceDetailsJson CreateJsonObject()
        {
            return new InterfaceDetailsJson()
            {
                label = Label,
                connectionid = ConnectionId,
                hwaddr = MacAddress,
                up = IsEnabled,
                wireless = IsWireless,
                ipv4 = Ipv4Configuration == null ? null : Ipv4Configuration.CreateJsonObject(),
                ipv6 = Ipv6Configuration == null ? null : Ipv6Configuration.CreateJsonObject()
            };
        }
    }
}
