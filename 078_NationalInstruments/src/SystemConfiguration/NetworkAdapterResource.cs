using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represent a network adapter, or a resource that is conducive to networking.
    /// </summary>
    /// <remarks>
    /// <para>Use a <see cref="NetworkAdapterResource"/> to configure the network settings that are exposed.
    /// If you do not dispose of this <see cref="NetworkAdapterResource"/> object, you risk memory leaks.</para>
    /// </remarks>
    public sealed class NetworkAdapterResource : HardwareResourceBase
    {
        internal NetworkAdapterResource(SessionHandle sessionHandle, ResourceHandle handle)
            :  base(sessionHandle, handle)
        { }

        #region Universal Properties

        /// <summary>Indicates the unique hardware (MAC) address of the network adapter.</summary>
        public override string MacAddress
        {
            // Overrides the base MAC address to read the adapter-specific property id instead of
            // the generic one.
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterMACAddress); }
        }

        /// <summary>Specifies the IPv4 address of the network adapter.</summary>
        public string TcpIpv4Address
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Address); }

            set { SetProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Address, value); }
        }
        
        /// <summary>Indicates the network adapter type string specified by the device driver.</summary>
        public AdapterType AdapterType
        {
            get { return (AdapterType)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterType); } 
        }

        /// <summary>Specifies the network adapter operational mode.</summary>
        public AdapterMode AdapterMode
        {
            get { return (AdapterMode)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterMode); }

            // Enum values are converted to uint, which selects the UInt setter overload. A
            // negative enum value would make Convert.ToUInt32 throw OverflowException.
            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterMode, System.Convert.ToUInt32(value)); }
        }

        /// <summary>
        /// Specifies how the IPv4 address of the network adapter is requested.
        /// </summary>
        public IpAddressMode TcpIpRequestMode
        {
            get { return (IpAddressMode)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPIPAddressRequestMode); }

            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPIPAddressRequestMode, System.Convert.ToUInt32(value)); }
        }

        /// <summary>Specifies the IPv4 subnet mask.</summary>
        public string TcpIpv4Subnet
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Subnet); }

            set { SetProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Subnet, value); }
        }

        /// <summary>Specifies the IPv4 gateway router.</summary>
        public string TcpIpv4Gateway
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Gateway); }

            set { SetProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4Gateway, value); }
        }

        /// <summary>Specifies the IPv4 network DNS server.</summary>
        public string TcpIpv4DnsServer
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4DnsServer); }

            set { SetProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterTCPIPv4DnsServer, value); }
        }

        /// <summary>
        /// Specifies the ethernet link speed.
        /// </summary>
        public LinkSpeed TcpPreferredLinkSpeed
        {
            get { return (LinkSpeed)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPreferredLinkSpeed); }

            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPreferredLinkSpeed, System.Convert.ToUInt32(value)); }
        }

        /// <summary>
        /// Specifies whether to use passive or active method for packet detection during ethernet communication.
        /// </summary>
        public PacketDetection TcpPacketDetection
        {
            get { return (PacketDetection)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPacketDetection); }

            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPacketDetection, System.Convert.ToUInt32(value)); }
        }

        /// <summary>
        /// Specifies the maximum interval in milliseconds to wait for a reply when polling for ethernet packets.
        /// </summary>
        public int TcpPollingInterval
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPollingInterval); }

            // Convert.ToUInt32 throws OverflowException for negative intervals before any native
            // call is made.
            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterTCPPollingInterval, System.Convert.ToUInt32(value)); }
        }

        /// <summary>
        /// Specifies whether this network adapter is to be assigned as the exclusive adapter for commanding XNET hardware.
        /// </summary>
        public bool IsPrimaryAdapter
        {
            get { return GetBoolProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertyNetAdapterIsPrimaryAdapter); }

            set { SetProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertyNetAdapterIsPrimaryAdapter, value); }
        }

        /// <summary>Specifies the EtherCAT Master ID number to use in device configuration.</summary>
        public int EtherCatMasterId
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterEtherCATMasterID); }

            // Negative IDs throw OverflowException in Convert.ToUInt32 before reaching the driver.
            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterEtherCATMasterID, System.Convert.ToUInt32(value)); }
        }

        /// <summary>Specifies whether to use this network adapter to monitor EtherCAT adapter status for redundancy status and switchover.</summary>
        public bool EtherCatMasterRedundancy
        {
            get { return GetBoolProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertyNetAdapterEtherCATMasterRedundancy); }

            set { SetProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertyNetAdapterEtherCATMasterRedundancy, value); }
        }
        #endregion

        #region Wireless Properties
        /// <summary>Indicates the network adapter wireless mode type.</summary>
        /// <remarks>
        /// WLAN Station Mode only.
        /// </remarks>
        public WirelessNetwork CurrentWirelessNetwork
        {
            // Index -1 selects the current network rather than a discovered access point.
            get { return new WirelessNetwork(this, -1); }

            // The setter copies the SSID, connection type and security type one property at a
            // time. If one assignment fails, the earlier ones are already set and marked dirty. A
            // null value throws a null reference error.
            set { WirelessNetwork wn = new WirelessNetwork(this, -1);
                  wn.Ssid = value.Ssid;
                  wn.ConnectionType = value.ConnectionType;
                  wn.SecurityType = value.SecurityType; }
        }

        /// <summary>Specifies the network adapter wireless EAP method.</summary>
        /// <remarks>
        /// WLAN Station Mode only.
        /// </remarks>
        public EapType WlanCurrentEapType
        {
            get { return (EapType)GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessCurrentEAPType); }

            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessCurrentEAPType, System.Convert.ToUInt32(value)); }
        }

        /// <summary>Indicates the wireless LAN link quality expressed as a percentage value.</summary>
        /// <remarks>
        /// WLAN Station Mode only.
        /// </remarks>
        public int WlanCurrentLinkQuality
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessCurrentLinkQuality); }
        }

        /// <summary>Indicates the unique address (BSSID) of the access point radio.</summary>
        /// <remarks>
        /// WLAN Station Mode only.
        /// </remarks>
        public String WlanBssid
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyNetAdapterWirelessBSSID); }
        }

        /// <summary>Specifies the country code supported by the WLAN adapter.</summary>
        /// <remarks>
        /// Valid only in AccessPoint mode.
        /// </remarks>
        public int WlanCountryCode
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessCountryCode); }

            // Unlike the other integer setters here, this one passes the int directly and so uses
            // the signed Int overload.
            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessCountryCode, value); }
        }

        /// <summary>Specifies the preferred channel number supported by the WLAN adapter </summary>
        /// <remarks>
        /// Valid only in AccessPoint mode.
        /// </remarks>
        public int WlanPreferredChannelNumber
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessPreferredChannelNumber); }

            set { SetProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessPreferredChannelNumber, System.Convert.ToUInt32(value)); }
        }
        #endregion

        #region Functions
        internal int NumberOfDiscoveredAccessPoints
        {
            // Falls back to 0 on driver error, giving an empty DiscoveredAccessPoints collection.
            get { return GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNetAdapterWirelessNumberDiscoveredAccessPoints, 0); }
        }

        /// <summary>Collects a list of <see cref="WirelessNetwork"/> nodes.</summary>
        public AccessPointCollection DiscoveredAccessPoints
        {
            get { return new AccessPointCollection(this); }
        }

        /// <summary>
        /// Enters storage client credentials for WLAN autentication.
        /// </summary>
        /// <param name="passphrase">The passphrase for client authentication.</param>
        public void EnterWlanCredentials(string passphrase)
        {
            // The indexed credential id is cast to the non-indexed string enum, so the two enums
            // must share this value. The credentials are written like any property and take effect
            // only on SaveChanges.
            SetProperty((NISysCfgResourcePropertyString)NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyNetAdapterWirelessCredentials, passphrase);
        }

        /// <summary>
        /// Enters storage client credentials for EAP authentication.
        /// </summary>
        /// <param name="username">The username for EAP authentication</param>
        /// <param name="password">The password for EAP authentication</param>
        /// <remarks>
        /// Valid only for WLAN-AP
        /// </remarks>
        public void EnterWlanCredentials(string username, string password)
        {
            // The username is set before the password. If the username write fails, the password
            // is not written. If the password write fails, the username remains set and the
            // resource is dirty.
            SetProperty((NISysCfgResourcePropertyString)NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyNetAdapterWirelessCredentialsUsername, username);
            SetProperty((NISysCfgResourcePropertyString)NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyNetAdapterWirelessCredentials, password);
        }
        #endregion
    }
}
