using System;

namespace NationalInstruments.SystemApi
{
    /// <summary>
    /// Defines oft-used network attribute tags.
    /// </summary>
    public static class NetworkAttribute
    {
        /// <summary>
        /// The wireless network selection.
        /// </summary>
        public readonly static AttributeTag WirelessNetworkSelection = new AttributeTag(218173440, PropertyType.UnicodeString);

        /// <summary>
        /// Name of the adapter's current adapter mode.
        /// </summary>
        public readonly static AttributeTag AdapterMode = new AttributeTag(219160576, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported adapter modes.
        /// </summary>
        public readonly static AttributeTag SupportedAdapterModes = new AttributeTag(219164672, PropertyType.UnsignedInt);

        /// <summary>
        /// Media Access Control (MAC) address.
        /// </summary>
        public readonly static AttributeTag MACAddress = new AttributeTag(219168768, PropertyType.UnicodeString);

        /// <summary>
        /// Configures the IP address, subnet mask and gateway request mode.
        /// </summary>
        public readonly static AttributeTag TcpIPRequestMode = new AttributeTag(219172864, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported IP request modes.
        /// </summary>
        public readonly static AttributeTag TcpSupportedIPRequestModes = new AttributeTag(219176960, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported IP request modes, for IPv4 devices.
        /// </summary>
        [Obsolete("TcpSupportedIPRequestMode has been renamed to TcpSupportedIPRequestModes")]
        public readonly static AttributeTag TcpSupportedIPRequestMode = new AttributeTag(219176960, PropertyType.UnsignedInt);

        /// <summary>
        /// Static IP address of this device for IPv4.
        /// </summary>
        public readonly static AttributeTag TcpIPv4Address0 = new AttributeTag(219181056, PropertyType.UnicodeString);

        /// <summary>
        /// Number of IPv4 addresses of the adapter.
        /// </summary>
        public readonly static AttributeTag TcpIPv4AddressCount = new AttributeTag(219185152, PropertyType.UnsignedInt);

        /// <summary>
        /// Subnet mask of this device for IPv4.
        /// </summary>
        public readonly static AttributeTag TcpIPv4Subnet = new AttributeTag(219189248, PropertyType.UnicodeString);

        /// <summary>
        /// Gateway IP address for IPv4.
        /// </summary>
        public readonly static AttributeTag TcpIPv4Gateway = new AttributeTag(219193344, PropertyType.UnicodeString);

        /// <summary>
        /// DNS server IP address to query for IPv4.
        /// </summary>
        public readonly static AttributeTag TcpIPv4DnsServer = new AttributeTag(219197440, PropertyType.UnicodeString);

        /// <summary>
        /// CIDR format IP address of this device for IPv6.
        /// </summary>
        public readonly static AttributeTag TcpIPv6Address = new AttributeTag(219201536, PropertyType.UnicodeString);

        /// <summary>
        /// Gateway IP address for IPv6.
        /// </summary>
        public readonly static AttributeTag TcpIPv6Gateway = new AttributeTag(219205632, PropertyType.UnicodeString);

        /// <summary>
        /// DNS server IP address to query for IPv6.
        /// </summary>
        public readonly static AttributeTag TcpIPv6DnsServer = new AttributeTag(219209728, PropertyType.UnicodeString);

        /// <summary>
        /// Preferred TCP IP link speed.
        /// </summary>
        public readonly static AttributeTag TcpPreferredLinkSpeed = new AttributeTag(219213824, PropertyType.UnsignedInt);

        /// <summary>
        /// Mask of the supported TCP IP link speed.
        /// </summary>
        public readonly static AttributeTag TcpSupportedLinkSpeeds = new AttributeTag(219217920, PropertyType.UnsignedInt);

        /// <summary>
        /// Current TCP IP link speed.
        /// </summary>
        public readonly static AttributeTag TcpCurrentLinkSpeed = new AttributeTag(219222016, PropertyType.UnsignedInt);

        /// <summary>
        /// Indicates whether the adapter has been configured to detect crossover and normal cables.
        /// </summary>
        public readonly static AttributeTag TcpIsAutoCrossover = new AttributeTag(219226112, PropertyType.Bool);

        /// <summary>
        /// Indicates whether the device will request the previously leased IP address during startup.
        /// </summary>
        public readonly static AttributeTag TcpRequestPreviousIP = new AttributeTag(219230208, PropertyType.Bool);

        /// <summary>
        /// Time that the DHCP lease was obtained by the device, in standard timestamp format.
        /// </summary>
        public readonly static AttributeTag TcpLeaseObtainedTime = new AttributeTag(219238400, PropertyType.Timestamp);

        /// <summary>
        /// Time that the DHCP lease will expire, in standard timestamp format.
        /// </summary>
        public readonly static AttributeTag TcpLeaseExpireTime = new AttributeTag(219242496, PropertyType.Timestamp);

        /// <summary>
        /// Maximum transmission unit that this device supports.
        /// </summary>
        public readonly static AttributeTag TcpMaxTransmissionUnit = new AttributeTag(219246592, PropertyType.UnsignedInt);
        
        /// <summary>
        /// Supported packet detection algorithms (a.k.a. MDI/MDI-X).
        /// </summary>
        public readonly static AttributeTag TcpSupportedPacketDetection = new AttributeTag(219254784, PropertyType.UnsignedInt);

        /// <summary>
        /// Current actual packet detection setting.
        /// </summary>
        public readonly static AttributeTag TcpCurrentPacketDetection = new AttributeTag(219258880, PropertyType.UnsignedInt);

        /// <summary>
        /// Number of milliseconds between polling this physical adapter for its current operating status.
        /// </summary>
        public readonly static AttributeTag TcpPollingInterval = new AttributeTag(219262976, PropertyType.UnsignedInt);

        /// <summary>
        /// The EtherCAT Master ID configured for this adapter on a Real-Time Controller.
        /// </summary>
        public readonly static AttributeTag EtherCATMasterID = new AttributeTag(219250688, PropertyType.UnsignedInt);

        /// <summary>
        /// Indicates whether EtherCAT redundancy is enabled for this adapter on a Real-Time Controller.
        /// </summary>
        public readonly static AttributeTag EtherCATMasterRedundancy = new AttributeTag(219500544, PropertyType.Bool);

        /// <summary>
        /// Set to true if this network adapter should be considered the primary one. This property
        /// is effectively setting/clearing the "Is Primary?" property on the configured network adapter.
        /// Since only one network adapter can really be primary, setting this property to true on a network
        /// adapter will cause the "Is Primary?" property of all the other network adapters to be cleared.
        /// </summary>
        /// <remarks>A reboot following a save of the configuration is required for a system to switch primary network
        /// adapters.</remarks>
        public readonly static AttributeTag AdapterIsPrimary = new AttributeTag(219308032, PropertyType.Bool);

        /// <summary>
        /// Type of this adapter.  This may
        /// only be considered valid for the primary adapter.
        /// </summary>
        public readonly static AttributeTag AdapterType = new AttributeTag(219332608, PropertyType.UnsignedInt);

        /// <summary>
        /// The number of wireless LAN networks available in this device's range.
        /// </summary>
        public readonly static AttributeTag WlanAvailableCount = new AttributeTag(219365376, PropertyType.UnsignedInt);

        /// <summary>
        /// SSID (network name) of an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableSsid0 = new AttributeTag(219336704, PropertyType.UnicodeString);

        /// <summary>
        /// BSSID of an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableBssid0 = new AttributeTag(219443200, PropertyType.UnicodeString);

        /// <summary>
        /// The connection type of an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableConnectionType0 = new AttributeTag(219340800, PropertyType.UnsignedInt);

        /// <summary>
        /// The type of security to use when connected to an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableSecurityType0 = new AttributeTag(219344896, PropertyType.UnsignedInt);

        /// <summary>
        /// The link quality of an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableLinkQuality0 = new AttributeTag(219353088, PropertyType.UnsignedInt);

        /// <summary>
        /// The physical channel number that an available wireless LAN network at the specified index is currently utilizing.
        /// </summary>
        public readonly static AttributeTag WlanAvailableActualChannelNumber0 = new AttributeTag(219357184, PropertyType.UnsignedInt);

        /// <summary>
        /// The physical channel number that an available wireless LAN network at the specified index is currently utilizing.
        /// </summary>
        [Obsolete("WlanAvailableChannelNumber0 has been renamed to WlanAvailableActualChannelNumber0")]
        public readonly static AttributeTag WlanAvailableChannelNumber0 = new AttributeTag(219357184, PropertyType.UnsignedInt);

        /// <summary>
        /// The maximum transmission speed of an available wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanAvailableLinkSpeed0 = new AttributeTag(219361280, PropertyType.UnsignedInt);

        /// <summary>
        /// The EAP type to use when connected to an available wireless LAN network at the specified index.
        /// </summary>
        [Obsolete("WlanAvailableEapType0 is no longer supported")]
        public readonly static AttributeTag WlanAvailableEapType0 = new AttributeTag(219348992, PropertyType.UnsignedInt);

        /// <summary>
        /// The number of saved wireless LAN networks on this device.
        /// </summary>
        public readonly static AttributeTag WlanSavedNetworksCount = new AttributeTag(219373568, PropertyType.UnsignedInt);

        /// <summary>
        /// SSID (network name) of a saved wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanSavedNetworksSsid0 = new AttributeTag(219369472, PropertyType.UnicodeString);

        /// <summary>
        /// SSID (network name) of a saved wireless LAN network at the specified index.
        /// </summary>
        [Obsolete("WlanSavedNetworksSSID0 has been renamed to WlanSavedNetworksSsid0")]
        public readonly static AttributeTag WlanSavedNetworksSSID0 = new AttributeTag(219369472, PropertyType.UnicodeString);

        /// <summary>
        /// The connection type of a saved wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanSavedNetworksConnectionType0 = new AttributeTag(219455488, PropertyType.UnsignedInt);

        /// <summary>
        /// The type of security to use when connected to a saved wireless LAN network at the specified index.
        /// </summary>
        public readonly static AttributeTag WlanSavedNetworksSecurityType0 = new AttributeTag(219459584, PropertyType.UnsignedInt);

        /// <summary>
        /// The SSID (network name) of the currently connected wireless LAN network.
        /// </summary>
        public readonly static AttributeTag WlanCurrentSsid = new AttributeTag(219377664, PropertyType.UnicodeString);

        /// <summary>
        /// The currently connected wireless LAN network's BSSID.
        /// </summary>
        public readonly static AttributeTag WlanCurrentBssid = new AttributeTag(219398144, PropertyType.UnicodeString);

        /// <summary>
        /// The connection type of the currently connected wireless LAN network.
        /// </summary>
        public readonly static AttributeTag WlanCurrentConnectionType = new AttributeTag(219381760, PropertyType.UnsignedInt);

        /// <summary>
        /// The type of security used by the currently connected wireless LAN network.
        /// </summary>
        public readonly static AttributeTag WlanCurrentSecurityType = new AttributeTag(219385856, PropertyType.UnsignedInt);

        /// <summary>
        /// The type of EAP authentication used by the currently connected wireless LAN network.
        /// </summary>
        public readonly static AttributeTag WlanCurrentEapType = new AttributeTag(219389952, PropertyType.UnsignedInt);

        /// <summary>
        /// The link quality of the currently connected wireless LAN network.
        /// </summary>
        public readonly static AttributeTag WlanCurrentLinkQuality = new AttributeTag(219394048, PropertyType.UnsignedInt);

        /// <summary>
        /// The preferred wireless LAN physical channel number. This is only used in ad hoc mode.
        /// </summary>
        public readonly static AttributeTag WlanPreferredChannelNumber = new AttributeTag(219410432, PropertyType.UnsignedInt);

        /// <summary>
        /// The preferred wireless LAN physical channel number. This is only used in ad hoc mode.
        /// </summary>
        [Obsolete("WlanChannelNumber has been renamed to WlanPreferredChannelNumber")]
        public readonly static AttributeTag WlanChannelNumber = new AttributeTag(219410432, PropertyType.UnsignedInt);

        /// <summary>
        /// The actual wireless LAN physical channel number. Only valid if connected to a network.
        /// </summary>
        public readonly static AttributeTag WlanActualChannelNumber = new AttributeTag(219676672, PropertyType.UnsignedInt);

        /// <summary>
        ///  A comma-delimited list of channel numbers that the device supports in ad hoc mode.
        /// </summary>
        public readonly static AttributeTag WlanSupportedChannelNumbers = new AttributeTag(219684864, PropertyType.UnicodeString);

        /// <summary>
        /// A bit field of EAP types the device supports when associating with wireless LAN networks.
        /// </summary>
        public readonly static AttributeTag WlanSupportedEapTypes = new AttributeTag(219553792, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of connection types the device supports.
        /// </summary>
        public readonly static AttributeTag WlanSupportedConnectionTypes = new AttributeTag(219557888, PropertyType.UnsignedInt);

        /// <summary>
        /// Enables or disables background scanning for wireless LAN networks.
        /// </summary>
        public readonly static AttributeTag WlanBackgroundScanEnabled = new AttributeTag(219402240, PropertyType.Bool);

        /// <summary>
        /// The user-configured wireless LAN country code.
        /// </summary>
        public readonly static AttributeTag WlanCountryCode = new AttributeTag(219406336, PropertyType.Int);

        /// <summary>
        /// Whether or not the configured country code is locked in order to prevent a country code change.
        /// </summary>
        public readonly static AttributeTag WlanCountryCodeLockCondition = new AttributeTag(219426816, PropertyType.UnsignedInt);

        /// <summary>
        /// The factory-configured country code. Setting the WLAN country code to this value will unlock the country code.
        /// </summary>
        public readonly static AttributeTag WlanFactoryCountryCode = new AttributeTag(219451392, PropertyType.Int);

        /// <summary>
        /// The identity to present if EAP-based authentication is selected. This is the analog of "User Name" in the 
        /// LabVIEW/MAX UI.
        /// </summary>
        public readonly static AttributeTag WlanSecurityIdentity = new AttributeTag(219414528, PropertyType.UnicodeString);

        /// <summary>
        /// The key or passphrase to use when EAP is not selected. This is the analog of "Passphrase" in the 
        /// LabVIEW/MAX UI.
        /// </summary>
        public readonly static AttributeTag WlanSecurityKey = new AttributeTag(219418624, PropertyType.UnicodeString);

        /// <summary>
        /// The client certificate store and subject to use when EAP-based authentication is selected.
        /// </summary>
        public readonly static AttributeTag WlanClientCertificate = new AttributeTag(219422720, PropertyType.UnicodeString);

        /// <summary>
        /// Whether or not to skip validation of server-provided certificates when connected to a wireless network.
        /// </summary>
        public readonly static AttributeTag WlanSkipServerCertificateValidation = new AttributeTag(219549696, PropertyType.Bool);

        /// <summary>
        /// A bit field of supported ad hoc connection types.
        /// </summary>
        public readonly static AttributeTag WlanSupportedCreateConnectionTypes = new AttributeTag(219430912, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported ad hoc security types.
        /// </summary>
        public readonly static AttributeTag WlanSupportedCreateAdHocSecurityTypes = new AttributeTag(219435008, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported access point security types.
        /// </summary>
        public readonly static AttributeTag WlanSupportedCreateAccessPointSecurityTypes = new AttributeTag(219439104, PropertyType.UnsignedInt);

        /// <summary>
        /// The current connection status of the wireless LAN adapter. This is a read-only property.
        /// </summary>
        public readonly static AttributeTag WlanConnectionStatus = new AttributeTag(219447296, PropertyType.UnsignedInt);

        /// <summary>
        /// The wireless link layer Quality of Service priority class.
        /// </summary>
        public readonly static AttributeTag WlanQoSPriorityClass = new AttributeTag(219463680, PropertyType.UnsignedInt);

        /// <summary>
        /// A bit field of supported priority classes used for the <see cref="WlanQoSPriorityClass"/> property.
        /// </summary>
        public readonly static AttributeTag WlanSupportedQoSPriorityClasses = new AttributeTag(219467776, PropertyType.UnsignedInt);

        /// <summary>
        /// Indicates if the wireless channel is restricted to use indoors only.  The indoor only restriction can be set
        /// by a wireless access point for conformance to local Wireless LAN regulations.
        /// </summary>
        public readonly static AttributeTag WlanIndoorUseOnly = new AttributeTag(219680768, PropertyType.Bool);

        /// <summary>
        ///  A comma-delimited list of country codes the device supports.
        /// </summary>
        public readonly static AttributeTag WlanSupportedCountryCodes = new AttributeTag(219688960, PropertyType.UnicodeString);
    }
}
