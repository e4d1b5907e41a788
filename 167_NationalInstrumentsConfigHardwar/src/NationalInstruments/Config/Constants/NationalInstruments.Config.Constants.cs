using System;

using NationalInstruments.Internal.SystemApi;

// Disable obsolete warning.
#pragma warning disable 618

namespace NationalInstruments.Config.Constants
{
    /// <summary>
    /// Enumeration for setting what sort of access to provide.
    /// </summary>
    public enum ConfigAccess : uint
    {
        /// <summary>
        /// Configuration LocalOnly
        /// </summary>
        LocalOnly = 0,

        /// <summary>
        /// Configuration LocalAndRemote
        /// </summary>
        LocalAndRemote = 1
    }

    /// <summary>
    /// Types of network available on a particular network adapter
    /// </summary>
    [Flags]
    public enum AdapterMode : uint
    {
        /// <summary>
        /// Unknown adapter states - indicates bad ash entity. 
        /// </summary>
        None = 0,
        /// <summary>
        /// Adapter disabled
        /// </summary>
        Disabled = 1,
        /// <summary>
        /// Adapter is Ethernet TCP/IP (specified by ip address mode)
        /// </summary>
        TcpIpEthernet = 2,
        /// <summary>
        /// Adapter is Deterministic
        /// </summary>
        Deterministic = 4,
        /// <summary>
        /// Adapter is EtherCAT
        /// </summary>
        EtherCAT = 8,
        /// <summary>
        /// Adapter is GigE Vision
        /// </summary>
        GEV = 16,
        /// <summary>
        /// Adapter is TCP/IP Wireless
        /// </summary>
        TcpIpWlan = 32,
        /// <summary>
        /// Adapter is TCP/IP AccessPoint
        /// </summary>
        TcpIpAccessPoint = 64,
    }

    /// <summary>
    /// TCP request type
    /// </summary>
    [Flags]
    public enum TcpIpRequestMode : uint
    {
        /// <summary>
        /// none/invalid
        /// </summary>
        None = 0,
        /// <summary>
        /// TCP using static IP
        /// </summary>
        Static = 1,

        /// <summary> 
        /// TCP using DHCP and falling back to linklocal address (169.254.x.x).
        /// </summary>
        DhcpLinkLocal = 2,

        /// <summary>
        /// TCP using link-local (169.254.x.x) IP address only.
        /// </summary>
        LinkLocalOnly = 4,

        /// <summary>
        /// TCP using DHCP only, no link-local (169.254.x.x) fallback.
        /// </summary>
        DhcpOnly = 8,
    }

    /// <summary>
    /// TCP link speed
    /// </summary>
    [Flags]
    public enum TcpLinkSpeed : uint
    {
        /// <summary>
        /// disconnected or autonegotiating
        /// </summary>
        None = 0,
        /// <summary>
        /// automatic link speed
        /// </summary>
        Auto = 1,
        /// <summary>
        /// 10Mbps/half-duplex link
        /// </summary>
        TenMbHalf = 2,
        /// <summary>
        /// 10Mbps/full-duplex link
        /// </summary>
        TenMbFull = 4,
        /// <summary>
        /// 100Mbps/half-duplex link
        /// </summary>
        HundredMbHalf = 8,
        /// <summary>
        /// 100Mbps/full-duplex link
        /// </summary>
        HundredMbFull = 16,
        /// <summary>
        /// 1000Mbps/half-duplex link
        /// </summary>
        GigabitHalf = 32,
        /// <summary>
        /// 1000Mbps/full-duplex link
        /// </summary>
        GigabitFull = 64,
        /// <summary>
        /// Link speed for 802.11a (Wireless)
        /// </summary>
        Wlan80211a = 131072,
        /// <summary>
        /// Link speed for 802.11b (Wireless)
        /// </summary>
        Wlan80211b = 262144,
        /// <summary>
        /// Link speed for 802.11g (Wireless)
        /// </summary>
        Wlan80211g = 524288,
        /// <summary>
        /// Link speed for 802.11n 2.4 GHz(Wireless)
        /// </summary> 
        Wlan80211n = 1048576,
        /// <summary>
        /// Link speed for 802.11n 5 GHz(Wireless)
        /// </summary>
        Wlan80211n5GHz = 2097152
    }

    /// <summary>
    /// Types of network adapaters
    /// </summary>
    public enum AdapterType : uint
    {
        /// <summary>
        /// Unknown adapter type - indicates bad adapter item. 
        /// </summary>
        None = 0,
        /// <summary>
        /// Adapter is Ethernet 
        /// </summary>
        Ethernet = 1,
        /// <summary>
        /// Adapter is Wireless
        /// </summary>
        Wlan = 2,

    }

    /// <summary>
    ///  TCP packet detection method.
    /// </summary>
    [Flags]
    public enum TcpPacketDetection : uint
    {
        /// <summary>
        /// disconnected/inactive/uninitialized
        /// </summary> 
        None = 0,

        /// <summary>
        /// Uses a shared interrupt line.
        /// </summary>
        LineInterrupt = 1,

        /// <summary>
        /// Polls for received packets.
        /// </summary>
        Polling = 2,

        /// <summary>
        /// Signaled interrupt
        /// </summary>
        SignaledInterrupt = 4
    }

    /// <summary>
    /// Types of wireless network configurations
    /// </summary>
    [Flags]
    public enum WlanConnectionType : uint
    {
        /// <summary>
        /// Not set
        /// </summary>
        None = 0,

        /// <summary>
        /// Infrastructure wireless network; client connects to an access point
        /// </summary>
        Infrastructure = 1,

        /// <summary>
        /// Ad-hoc wireless network; peer-to-peer with no access point
        /// </summary> 
        AdHoc = 2
    }

    /// <summary>
    /// Types of wireless security
    /// </summary>
    [Flags]
    public enum WlanSecurityType : uint
    {
        /// <summary>
        /// Not set
        /// </summary>
        None = 0,
        /// <summary>
        /// Wireless security type is not supported
        /// </summary>
        NotSupported = 1,
        /// <summary>
        /// Wireless security type is Open
        /// </summary>
        Open = 2,
        /// <summary>
        /// Wireless security type is WEP
        /// </summary>
        Wep = 4,
        /// <summary>
        /// Wireless security type is WPA-Personal
        /// </summary>
        WpaPsk = 8,
        /// <summary>
        /// Wireless security type is WPA-Enterprise
        /// </summary>
        WpaEap = 16,
        /// <summary>
        /// Wireless security type is WPA2-Personal
        /// </summary>
        Wpa2Psk = 32,
        /// <summary>
        /// Wireless security type is WPA2-Enterprise
        /// </summary>
        Wpa2Eap = 64,
        /// <summary>
        /// All security types
        /// </summary>
        All = 126,
    }

    /// <summary>
    /// EAP Types. 
    /// </summary>
    [Flags]
    public enum WlanEapType : uint
    {
        /// <summary>
        /// Not set
        /// </summary>
        None = 0,
        /// <summary>
        /// EAP-TLS EAP type.
        /// </summary>
        EapTls = 1,
        /// <summary>
        /// EAP-TTLS EAP type.
        /// </summary>
        EapTtls = 2,
        /// <summary>
        /// EAP-FAST EAP type.
        /// </summary>
        EapFast = 4,
        /// <summary>
        /// LEAP EAP type
        /// </summary>
        Leap = 8,
        /// <summary>
        /// PEAP EAP type
        /// </summary>
        Peap = 16,
        /// <summary>
        /// All EAP types
        /// </summary>
        All = 31
    }

    /// <summary>
    /// Wireless Connection Status
    /// </summary>
    public enum WlanConnectionStatus : uint
    {
        /// <summary>
        /// Wireless adapter is not connected
        /// </summary>
        NotConnected = 0,
        /// <summary>
        /// Wireless adapter is connected
        /// </summary> 
        Connected = 1,
        /// <summary>
        /// Wireless adapter is trying to associate
        /// </summary>
        Associating = 2,
        /// <summary>
        /// Wireless adapter is authenticating
        /// </summary>
        Authenticating = 3,
        /// <summary>
        /// Wireless connection failed 
        /// </summary>
        ConnectionFailed = 4,
        /// <summary>
        ///Wireless authentication failed
        /// </summary>
        AuthenticationFailed = 5,
        /// <summary>
        /// Wireless adapter is scanning for networks 
        /// </summary>
        Scanning = 6,
    }

    /// <summary>
    /// Wireless Country Code lock condition
    /// </summary>
    public enum WlanCountryCodeLockCondition : uint
    {
        /// <summary>
        /// Never lock
        /// </summary> 
        Never = 0,
        /// <summary>
        /// Always lock
        /// </summary>
        Always = 1,
        /// <summary>
        /// Lock if wireless adapter is enabled
        /// </summary>
        IfAdapterEnabled = 2,
    }

    /// <summary>
    /// Wireless QOS priority classes
    /// </summary>
    [Flags]
    public enum WlanQoSPriorityClass : uint
    {
        /// <summary>
        /// Allow the center controller (AP or BSS) to manage QoS.
        /// </summary>
        Disabled = 1,

        /// <summary>
        /// LowBackground QoSPriorityClass
        /// </summary>
        LowBackground = 2,

        /// <summary>
        /// Normal best effort to use best possible QoSPriorityClass
        /// </summary>
        NormalBestEffort = 4,

        /// <summary>
        /// Only use higher priorities, video and voice, as determined by wireless driver
        /// </summary>
        HighVideo = 8,

        /// <summary>
        /// Only use voice priority, as determined by wireless driver
        /// </summary>
        CriticalVoice = 16,
    }

    /// <summary>
    /// Attributes specific to the network adapter
    /// </summary>
    internal static class NetworkAttribute
    {
        /// <summary>
        /// Adapter Setting for Wireless Network Selection
        /// </summary>
        public static readonly AttributeTag WirelessNetworkSelection = new AttributeTag((uint)0x0D011000, PropertyType.Text);    // $WlanWirelessNetSelection
        /// <summary>
        /// Adapter Mode for this network adapter
        /// </summary>
        public static readonly AttributeTag AdapterMode = new AttributeTag((uint)0x0D102000, PropertyType.Numeric);            // $AdapterMode
        /// <summary>
        /// List of supported adapter modes for this network adapter
        /// </summary>
        public static readonly AttributeTag SupportedAdapterModes = new AttributeTag((uint)0x0D103000, PropertyType.Numeric);     // $AdapterModes
        /// <summary>
        /// MAC address for this network adapter
        /// </summary>
        public static readonly AttributeTag MACAddress = new AttributeTag((uint)0x0D104000, PropertyType.Text);                   // $Mac
        /// <summary>
        /// TCP request mode for this network adapter, currently only supports IPv4
        /// </summary>
        public static readonly AttributeTag TcpIPRequestMode = new AttributeTag((uint)0x0D105000, PropertyType.Numeric);         // $IpRequestMode
        /// <summary>
        /// Supported TCP request modes for this network adapter, currently only supports IPv4
        /// </summary>
        public static readonly AttributeTag TcpSupportedIPRequestModes = new AttributeTag((uint)0x0D106000, PropertyType.Numeric);    // $PossibleIpRequestModes

        /// <summary>
        /// Supported TCP request modes for this network adapter, currently only supports IPv4
        /// </summary>
        [Obsolete("TcpSupportedIPRequestMode has been renamed to TcpSupportedIPRequestModes")]
        public static readonly AttributeTag TcpSupportedIPRequestMode = new AttributeTag((uint)0x0D106000, PropertyType.Numeric);     // $PossibleIpRequestModes
        /// <summary>
        /// First (IPv4) IP address for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv4Address0 = new AttributeTag((uint)0x0D107000, PropertyType.Text);              // $IpHostAddress
        /// <summary>
        /// Number of IP addresses on this network adapter, each entry in $IpHostAddress array incremented until this value
        /// </summary>
        public static readonly AttributeTag TcpIPv4AddressCount = new AttributeTag((uint)0x0D108000, PropertyType.Numeric);      // $IpHostAddresses
        /// <summary>
        /// (IPv4) Subnet mask for this adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv4Subnet = new AttributeTag((uint)0x0D109000, PropertyType.Text);               // $IpSubnetMask
        /// <summary>
        /// (IPv4) Gateway IP address for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv4Gateway = new AttributeTag((uint)0x0D10A000, PropertyType.Text);              // $IpDefGateway
        /// <summary>
        /// (IPv4) Configured DNS server for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv4DnsServer = new AttributeTag((uint)0x0D10B000, PropertyType.Text);            // $IpDnsServer
        /// <summary>
        /// (IPv6) IP address for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv6Address = new AttributeTag((uint)0x0D10C000, PropertyType.Text);              // $IpV6HostAddr
        /// <summary>
        /// (IPv6) Gateway IP address for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv6Gateway = new AttributeTag((uint)0x0D10D000, PropertyType.Text);        // $IpV6DefGateway
        /// <summary>
        /// (IPv6) Configured DNS server for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpIPv6DnsServer = new AttributeTag((uint)0x0D10E000, PropertyType.Text);             // $IpV6DnsServer
        /// <summary>
        /// Preferred link speed for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpPreferredLinkSpeed = new AttributeTag((uint)0x0D10F000, PropertyType.Numeric);       // $PreferredLinkSpeed
        /// <summary>
        /// Supported link speeds for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpSupportedLinkSpeeds = new AttributeTag((uint)0x0D110000, PropertyType.Numeric);     // $PossibleLinkSpeeds
        /// <summary>
        /// Current link speed for this network adapter
        /// </summary>
        public static readonly AttributeTag TcpCurrentLinkSpeed = new AttributeTag((uint)0x0D111000, PropertyType.Numeric);           // $LinkSpeed
        /// <summary>
        /// Returns 'true' if the current network adapter is in 'Auto Crossover' mode; 'false' otherwise.
        /// </summary>
        public static readonly AttributeTag TcpIsAutoCrossover = new AttributeTag((uint)0x0D112000, PropertyType.Boolean);         // $IsAutoCrossoverEnabled 
        /// <summary>
        /// Setting to request previous IP address from DHCP server
        /// </summary>
        public static readonly AttributeTag TcpRequestPreviousIP = new AttributeTag((uint)0x0D113000, PropertyType.Boolean);         // $IpRequestPreviousIp
        /// <summary>
        /// Timestamp for start of DHCP lease for current network adapter (DHCP only)
        /// </summary>                
        public static readonly AttributeTag TcpLeaseObtainedTime = new AttributeTag((uint)0x0D115000, PropertyType.Time);              // $DhcpObtainTime
        /// <summary>
        /// Timestamp for end of DHCP lease for current network adapter (DHCP only)
        /// </summary>
        public static readonly AttributeTag TcpLeaseExpireTime = new AttributeTag((uint)0x0D116000, PropertyType.Time);                // $DhcpExpireTime
        /// <summary>
        /// Maximum transmission unit - size of largest Ethernet packet able to be transmitted over this network
        /// </summary>
        public static readonly AttributeTag TcpMaxTransmissionUnit = new AttributeTag((uint)0x0D117000, PropertyType.Numeric);       // $Mtu
        /// <summary>
        /// Packet detection methods available on this network adapter
        /// </summary>
        public static readonly AttributeTag TcpSupportedPacketDetection = new AttributeTag((uint)0x0D119000, PropertyType.Numeric);  // $SupportedPacketDetectMethods
        /// <summary>
        /// Packet detection mode currently in use by this network adapter
        /// </summary>
        public static readonly AttributeTag TcpCurrentPacketDetection = new AttributeTag((uint)0x0D11A000, PropertyType.Numeric);    // $CurrentPacketDetectMethod
        /// <summary>
        /// Polling interval for this network scheduler - only needed if Polling method is being used for packet detection
        /// </summary>
        public static readonly AttributeTag TcpPollingInterval = new AttributeTag((uint)0x0D11B000, PropertyType.Numeric);           // $PollingIntervalMicroseconds
        /// <summary>
        /// EtherCAT masterID associated with EtherCAT network adapater
        /// </summary>
        public static readonly AttributeTag EtherCATMasterID = new AttributeTag((uint)0x0D118000, PropertyType.Numeric);             // $EtherCATMasterID
        /// <summary>
        /// Returns true if EtherCAT network adapters cannot operate independently
        /// </summary>
        public static readonly AttributeTag EtherCATMasterRedundancy = new AttributeTag((uint)0x0D155000, PropertyType.Boolean); // $IsEtherCATMasterRedundancy

        /// <summary>
        /// Returns 'true' if the current network adapter is the primary adapter; 'false' otherwise.
        /// </summary>
        public static readonly AttributeTag AdapterIsPrimary = new AttributeTag((uint)0x0D126000, PropertyType.Boolean);          // $IsPrimary
        /// <summary>
        /// Returns type for the current network adapter
        /// </summary>
        public static readonly AttributeTag AdapterType = new AttributeTag((uint)0x0D12C000, PropertyType.Numeric);               // $AdapterType
        /// <summary>
        /// Returns number of wireless networks available to wireless adapter
        /// </summary> 
        public static readonly AttributeTag WlanAvailableCount = new AttributeTag((uint)0x0D134000, PropertyType.Numeric);        // $WlanAvailableNetworksCount
        /// <summary>
        /// Returns wireless Ssid for an available wireless network candidate
        /// </summary>        
        public static readonly AttributeTag WlanAvailableSsid0 = new AttributeTag((uint)0x0D12D000, PropertyType.Text);           // $WlanAvailableSSID
        /// <summary>
        /// Returns wireless Bssid for an available wireless network candidate
        /// </summary>
        public static readonly AttributeTag WlanAvailableBssid0 = new AttributeTag((uint)0x0D147000, PropertyType.Text);          // $WlanAvailableBSSID
        /// <summary>
        /// Returns connection type for an available wireless network candidate
        /// </summary>
        public static readonly AttributeTag WlanAvailableConnectionType0 = new AttributeTag((uint)0x0D12E000, PropertyType.Numeric); // $WlanAvailableConnectionType
        /// <summary>
        /// Returns security type for an available wireless network candidate
        /// </summary>
        public static readonly AttributeTag WlanAvailableSecurityType0 = new AttributeTag((uint)0x0D12F000, PropertyType.Numeric);   // $WlanAvailableSecurityType
        /// <summary>
        /// Returns link quality for an available wireless network candidate
        /// </summary>
        public static readonly AttributeTag WlanAvailableLinkQuality0 = new AttributeTag((uint)0x0D131000, PropertyType.Numeric);    // $WlanAvailableLinkQuality           
        /// <summary>
        /// Returns used channel number for an available wireless network candidate
        /// </summary>
        public static readonly AttributeTag WlanAvailableActualChannelNumber0 = new AttributeTag((uint)0x0D132000, PropertyType.Numeric);    // $WlanAvailableActualChannelNumber 
        /// <summary>
        /// Returns used channel number for an available wireless network candidate
        /// </summary>
        [Obsolete("WlanAvailableChannelNumber0 has been renamed to WlanAvailableActualChannelNumber0")]
        public static readonly AttributeTag WlanAvailableChannelNumber0 = new AttributeTag((uint)0x0D132000, PropertyType.Numeric);    // $WlanAvailableActualChannelNumber 
        /// <summary>
        /// Returns link speed for an available wireless network candidate
        /// </summary>            
        public static readonly AttributeTag WlanAvailableLinkSpeed0 = new AttributeTag((uint)0x0D133000, PropertyType.Numeric);    // $WlanAvailableLinkSpeed
        /// <summary>
        /// Returns EapType for an available wireless network candidate
        /// </summary>
        [Obsolete("WlanAvailableEapType0 is no longer supported")]
        public static readonly AttributeTag WlanAvailableEapType0 = new AttributeTag((uint)0x0D130000, PropertyType.Numeric);           // $WlanAvailableEAPType

        /// <summary>
        /// Returns number of wireless networks maintained in a list of preferred connections
        /// </summary>
        public static readonly AttributeTag WlanSavedNetworksCount = new AttributeTag((uint)0x0D136000, PropertyType.Numeric);           // $WlanSavedNetworksCount
        /// <summary>
        /// Returns Ssid for a wireless network in a list of preferred connections
        /// </summary>
        public static readonly AttributeTag WlanSavedNetworksSsid0 = new AttributeTag((uint)0x0D135000, PropertyType.Text);           // $WlanSavedNetworksSSID
        /// <summary>
        /// Returns Ssid for a wireless network in a list of preferred connections
        /// </summary>
        [Obsolete("WlanSavedNetworksSSID0 has been renamed to WlanSavedNetworksSsid0")]
        public static readonly AttributeTag WlanSavedNetworksSSID0 = new AttributeTag((uint)0x0D135000, PropertyType.Text);           // $WlanSavedNetworksSSID
        /// <summary>
        /// Returns connection type for a wireless network in a list of preferred connections
        /// </summary>
        public static readonly AttributeTag WlanSavedNetworksConnectionType0 = new AttributeTag((uint)0x0D14A000, PropertyType.Numeric); // $WlanSavedNetworksConnectionType
        /// <summary>
        /// Returns security type for a wireless network in a list of preferred connections
        /// </summary>
        public static readonly AttributeTag WlanSavedNetworksSecurityType0 = new AttributeTag((uint)0x0D14B000, PropertyType.Numeric); // $WlanSavedNetworksSecurityType

        /// <summary>
        /// Returns Ssid for the current wireless network
        /// </summary>
        public static readonly AttributeTag WlanCurrentSsid = new AttributeTag((uint)0x0D137000, PropertyType.Text);                 // $WlanLastConnectedSSID
        /// <summary>
        /// Returns Bssid for the current wireless network
        /// </summary>
        public static readonly AttributeTag WlanCurrentBssid = new AttributeTag((uint)0x0D13C000, PropertyType.Text);               // $WlanLastConnectedBSSID
        /// <summary>
        /// Returns connection type of the current wireless network
        /// </summary>
        public static readonly AttributeTag WlanCurrentConnectionType = new AttributeTag((uint)0x0D138000, PropertyType.Numeric);   // $WlanLastConnectedConnectionType
        /// <summary>
        /// Returns security type of the current wireless network
        /// </summary> 
        public static readonly AttributeTag WlanCurrentSecurityType = new AttributeTag((uint)0x0D139000, PropertyType.Numeric);     // $WlanLastConnectedSecurityType
        /// <summary>
        /// Returns Eap type of the current wireless network
        /// </summary>
        public static readonly AttributeTag WlanCurrentEapType = new AttributeTag((uint)0x0D13A000, PropertyType.Numeric);          // $WlanLastConnectedEAPType
        /// <summary>
        /// Returns link quality for an the current wireless network
        /// </summary>
        public static readonly AttributeTag WlanCurrentLinkQuality = new AttributeTag((uint)0x0D13B000, PropertyType.Numeric);      // $WlanLastConnectedLinkQuality

        /// <summary>
        /// This is the preferred channel setting used by the wireless adapter. The 
        /// channel actually used might be different. To get the actual used channel, call ActualValues[].
        /// </summary>
        public static readonly AttributeTag WlanPreferredChannelNumber = new AttributeTag((uint)0x0D13F000, PropertyType.Numeric);     // $WlanPreferredChannelNumber  
        /// <summary>
        /// This is the preferred channel setting used by the wireless adapter. The 
        /// channel actually used might be different. To get the actual used channel, call ActualValues[].
        /// </summary>
        [Obsolete("WlanChannelNumber has been renamed to WlanPreferredChannelNumber")]
        public static readonly AttributeTag WlanChannelNumber = new AttributeTag((uint)0x0D13F000, PropertyType.Numeric);     // $WlanPreferredChannelNumber  
        /// <summary>
        /// This is the channel used by the wireless adapter. 
        /// </summary>
        public static readonly AttributeTag WlanActualChannelNumber = new AttributeTag((uint)0x0D180000, PropertyType.Numeric);     // $WlanActualChannelNumber  

        /// <summary>
        /// Returns an array of supported radio channel numbers.
        /// </summary>
        public static readonly AttributeTag WlanSupportedChannelNumbers = new AttributeTag((uint)0x0D182000, PropertyType.Text);      // $WlanSupportedChannelNumbers
        /// <summary>
        /// Returns an array of supported Eap types.
        /// </summary>
        public static readonly AttributeTag WlanSupportedEapTypes = new AttributeTag((uint)0x0D162000, PropertyType.Numeric);         // $WlanSupportedEAPTypes
        /// <summary>
        /// Returns an array of supported connections types.
        /// </summary>
        public static readonly AttributeTag WlanSupportedConnectionTypes = new AttributeTag((uint)0x0D163000, PropertyType.Numeric);  // $WlanSupportedConnectionTypes

        /// <summary>
        /// If the wireless adapter supports background scans, this setting allows the background scans to be enabled 
        /// or disabled. Background scans are for finding access points on other radio channels to support a roaming client. 
        /// Even if an application attempts to enable background scanning, it is set to disabled if the adapter does not support background scans.
        /// </summary>
        public static readonly AttributeTag WlanBackgroundScanEnabled = new AttributeTag((uint)0x0D13D000, PropertyType.Boolean);     // $WlanIsBackgroundScanningEnabled  

        /// <summary>
        /// Indicates the wireless adapter's current RF country configuration setting. The country codes are
        /// specified in two byte ASCII language codes.
        /// </summary>            
        public static readonly AttributeTag WlanCountryCode = new AttributeTag((uint)0x0D13E000, PropertyType.SignedNumeric);            // $WlanCountryCode
        /// <summary>
        /// Indicates under what conditions the WlanCountryCode attribute is locked. Some wireless adapters support 
        /// changing country settings. However, many regulatory zones do not allow this capability. To minimize complications, 
        /// wireless adapters can lock the WlanCountryCode so that the setting cannot be changed. 
        /// </summary>
        public static readonly AttributeTag WlanCountryCodeLockCondition = new AttributeTag((uint)0x0D143000, PropertyType.Numeric);      // $WlanCountryCodeLockCondition
        /// <summary>
        /// The wireless adapter derives it supported radio channels, identifies regulatory restrictions, and controls radio power output levels based on the country code setting of the wireless adapter.
        /// 
        /// The factory country code is the country code of the wireless adapter's factory default configuration.
        /// </summary>
        public static readonly AttributeTag WlanFactoryCountryCode = new AttributeTag((uint)0x0D149000, PropertyType.SignedNumeric);       // $WlanFactoryDefaultCountryCode

        /// <summary>
        /// For SSID clients and peers, this is the SSID identifier for the wireless network. SSIDs can be broadcast by the access point or hidden. Either way, 
        /// the Ssid can be used to filter the scan for a potential client connection. The name can be up to 32 character string and is case sensitive. A wireless adapter that 
        /// also serves as an access point can use the Ssid to indicate its advertised network name.
        /// </summary>            
        public static readonly AttributeTag WlanSecurityIdentity = new AttributeTag((uint)0x0D140000, PropertyType.Text);          // $WlanSecurityIdentity
        /// <summary>
        /// This is the security key used to connect to a wireless network, such as a WEP 
        /// or WPA-PSK security key.
        /// </summary>            
        public static readonly AttributeTag WlanSecurityKey = new AttributeTag((uint)0x0D141000, PropertyType.Text);           // $WlanSecurityKey
        /// <summary>
        /// This is the p12 security certificate file associated with a client identity for the wireless network. This file is required for EAP security types.
        /// </summary>             
        public static readonly AttributeTag WlanClientCertificate = new AttributeTag((uint)0x0D142000, PropertyType.Text);         // $WlanClientCertificate
        /// <summary>
        /// When this is true, server certificate validation is skipped for all EAP types.
        /// </summary>
        public static readonly AttributeTag WlanSkipServerCertificateValidation = new AttributeTag((uint)0x0D161000, PropertyType.Boolean); // $WlanSkipServerCertificateValidation

        /// <summary>
        /// This setting is reserved for the future when multiple connection types are supported.
        /// </summary>
        public static readonly AttributeTag WlanSupportedCreateConnectionTypes = new AttributeTag((uint)0x0D144000, PropertyType.Numeric);      // $WlanSupportedCreateConnectionTypes
        /// <summary>
        /// Indicates which security types are supported when creating a new ad-hoc connection.
        /// </summary>
        public static readonly AttributeTag WlanSupportedCreateAdHocSecurityTypes = new AttributeTag((uint)0x0D145000, PropertyType.Numeric);   // $WlanSupportedCreateAdHocSecurityTypes
        /// <summary>
        /// Indicates which security types are supported when creating a new access point connection.
        /// </summary>
        public static readonly AttributeTag WlanSupportedCreateAccessPointSecurityTypes = new AttributeTag((uint)0x0D146000, PropertyType.Numeric);   // $WlanSupportedCreateAccessPointSecurityTypes

        /// <summary>
        /// Indicates the status setting of the current wireless adapter's connection. For example, you can differentiate 
        /// from NotAssociated (which indicates the wireless adapter is idle) and a state that is Associating (indicating the 
        /// wireless adapter is actively trying to associate with a wireless network, which would affect networking communications).
        /// </summary>
        public static readonly AttributeTag WlanConnectionStatus = new AttributeTag((uint)0x0D148000, PropertyType.Numeric);        // $WlanConnectionStatus

        /// <summary>
        /// The QoSPriorityClass is the desired WMM QoS priority class for the wireless adapter. Values include Disabled, LowBackground, NormalBestEffort, HighVideo, and CriticalVoice.
        /// </summary>
        public static readonly AttributeTag WlanQoSPriorityClass = new AttributeTag((uint)0x0D14C000, PropertyType.Numeric);      // $WlanQoSPriorityClass

        /// <summary>
        /// Returns an array of supported wireless QoS priority class.
        /// </summary>
        public static readonly AttributeTag WlanSupportedQoSPriorityClasses = new AttributeTag((uint)0x0D14D000, PropertyType.Numeric); // $WlanSupportedQoSPriorityClasses

        /// <summary>
        /// Returns an array of country codes that this wireless adapter supports. One or all of these country codes can 
        /// be factory configured or locked.
        /// </summary>
        public static readonly AttributeTag WlanSupportedCountryCodes = new AttributeTag((uint)0x0D183000, PropertyType.Text);         // $WlanSupportedCountryCodes

        /// <summary>
        /// Indicates whether the wireless network adapter is restricted to indoor use only.
        /// </summary>
        public static readonly AttributeTag WlanIndoorUseOnly = new AttributeTag((uint)0x0D181000, PropertyType.Boolean);     // $WlanIndoorUseOnly
    }

    /// <summary>
    /// Attributes specific to the system
    /// </summary>
    internal static class SystemAttribute
    {
        /// <summary>
        /// State string of the system
        /// </summary>
        public static readonly AttributeTag StateString = new AttributeTag((uint)0x0D010000, PropertyType.Text);         // $StateString
        /// <summary>
        /// Halt System if No IP is Assigned
        /// </summary>
        public static readonly AttributeTag HaltOnIPFailure = new AttributeTag((uint)0x0D101000, PropertyType.Boolean);              // $HaltOnIPFailure
        /// <summary>
        /// The full DNS name of the computer, including the host name and workgroup for the target
        /// </summary>
        public static readonly AttributeTag TcpFullDnsName = new AttributeTag((uint)0x0D114000, PropertyType.Text);   // $DnsName
        /// <summary>
        /// Reports which protocol (if any) is using the target
        /// </summary>
        public static readonly AttributeTag ReservedBy = new AttributeTag((uint)0x0D11C000, PropertyType.Text);                   // $ReservedBy
        /// <summary>
        /// setting to set display region of target. Should be of the form "en-US"
        /// </summary>
        public static readonly AttributeTag CurrentLocale = new AttributeTag((uint)0x0D11D000, PropertyType.Text);               // $RegionCode
        /// <summary>
        /// Lists supported display languages/categories on target. Should be of the form "en-US\r\n\ja-JP"
        /// </summary>
        public static readonly AttributeTag SupportedLocales = new AttributeTag((uint)0x0D11E000, PropertyType.Text);               // $RegionCodes
        /// <summary>
        /// Time of target in time format
        /// </summary>
        public static readonly AttributeTag CurrentTime = new AttributeTag((uint)0x0D11F000, PropertyType.Time);                   // $Time
        /// <summary>
        /// Current real time offset (minutes) of target in form +0630 or -0120
        /// </summary>
        public static readonly AttributeTag TimeZone = new AttributeTag((uint)0x0D120000, PropertyType.Text);                   // $RealTimeOffset
        /// <summary>
        /// Current real time offset in minutes of target (read-only)
        /// </summary>
        public static readonly AttributeTag CurrentTimeOffset = new AttributeTag((uint)0x0D12B000, PropertyType.SignedNumeric);               // $CurrentRealTimeOffset
        /// <summary>
        /// Olson's time zone database defines a list of time zones, in a particular format designed to avoid code changes between releases
        /// </summary>
        public static readonly AttributeTag TimeZoneOlson = new AttributeTag((uint)0x0D14E000, PropertyType.Text);                        // $TimeZone
        /// <summary>
        /// Flag that password-protects resets to factory defaults
        /// </summary>
        public static readonly AttributeTag PwdProtectResets = new AttributeTag((uint)0x0D121000, PropertyType.Boolean);                  // $PwProResetsToFactoryDefags

        /// <summary>
        /// General user-defined property
        /// </summary>
        public static readonly AttributeTag UserData1 = new AttributeTag((uint)0x0D127000, PropertyType.Text);                          // $UserData1
        /// <summary>
        /// General user-defined property
        /// </summary>
        public static readonly AttributeTag UserData2 = new AttributeTag((uint)0x0D128000, PropertyType.Text);                          // $UserData2
        /// <summary>
        /// Flag that prevents an operator from changing the system's primary network adapter
        /// </summary>
        public static readonly AttributeTag PrimaryChangeLocked = new AttributeTag((uint)0x0D129000, PropertyType.Boolean);             // $PrimaryAdapterLocked
        /// <summary>
        /// Sets adapter item reported as primary - adapter item must be listed as 'matching' for this to work.  Set to '' to enable auto lookup (default - network setting with lowest sort # off all with IsPrimary == true and which is not ethercat).
        /// </summary>
        public static readonly AttributeTag PrimaryAdapterItemName = new AttributeTag((uint)0x0D12A000, PropertyType.Text);                 // $PrimaryAdapterName

        /// <summary>
        /// Total Bytes Space of Disk 0
        /// </summary>
        public static readonly AttributeTag Disk0Total = new AttributeTag((uint)0x0D122000, PropertyType.DoubleNumeric);      // $Disk0Size
        /// <summary>
        /// Total Bytes Space of Disk 0
        /// </summary> 
        [Obsolete("Disk0Size has been renamed to Disk0Total")]
        public static readonly AttributeTag Disk0Size = new AttributeTag((uint)0x0D122000, PropertyType.DoubleNumeric);      // $Disk0Size
        /// <summary>
        /// Free Bytes Space of Disk 0
        /// </summary>
        public static readonly AttributeTag Disk0Free = new AttributeTag((uint)0x0D123000, PropertyType.DoubleNumeric);                 // $Disk0SizeFree
        /// <summary>
        /// Free Bytes Space of Disk 0
        /// </summary> 
        [Obsolete("Disk0SizeFree has been renamed to Disk0Free")]
        public static readonly AttributeTag Disk0SizeFree = new AttributeTag((uint)0x0D123000, PropertyType.DoubleNumeric);                 // $Disk0SizeFree

        /// <summary>
        /// Physical memory size
        /// </summary>
        public static readonly AttributeTag MemoryPhysTotal = new AttributeTag((uint)0x0D150000, PropertyType.DoubleNumeric);               // $PhysMemBytes
        /// <summary>
        /// Free physical memory
        /// </summary>
        public static readonly AttributeTag MemoryPhysFree = new AttributeTag((uint)0x0D151000, PropertyType.DoubleNumeric);                // $FreePhysMemBytes
        /// <summary>
        /// Largest free physical memory block
        /// </summary>
        public static readonly AttributeTag MemoryLargestBlock = new AttributeTag((uint)0x0D152000, PropertyType.DoubleNumeric);            // $MaxPhysMemBlock
        /// <summary>
        /// Total virtual memory
        /// </summary>
        public static readonly AttributeTag MemoryVirtTotal = new AttributeTag((uint)0x0D153000, PropertyType.DoubleNumeric);               // $VirtMemBytes
        /// <summary>
        /// Free virtual memory
        /// </summary>
        public static readonly AttributeTag MemoryVirtFree = new AttributeTag((uint)0x0D154000, PropertyType.DoubleNumeric);                // $FreeVirtMemBytes


        /// <summary>
        /// Does the target support remote access to the system file system (readonly)
        /// </summary>
        public static readonly AttributeTag SystemConfigurationAccess = new AttributeTag((uint)0x0D156000, PropertyType.Numeric);               // $SysConfigAccess
        /// <summary>
        /// The type (image name) of the flash's filesystem
        /// </summary>
        public static readonly AttributeTag CurrentFilesystem = new AttributeTag((uint)0x0D157000, PropertyType.Text);                         // $CurrentFileImageType
        /// <summary>
        /// A list of supported flash filesystem type names (readonly)
        /// </summary>
        public static readonly AttributeTag SupportedFilesystems = new AttributeTag((uint)0x0D158000, PropertyType.Text);                      // $PossibleFileImageTypes
        /// <summary>
        /// An optional image description
        /// </summary>
        public static readonly AttributeTag ImageDescription = new AttributeTag((uint)0x0D159000, PropertyType.Text);                         // $FileImageDesc
        /// <summary>
        /// An optional image ID - usually an incrementing number by the image author
        /// </summary>
        public static readonly AttributeTag ImageId = new AttributeTag((uint)0x0D15A000, PropertyType.Text);                           // $FileImageId
        /// <summary>
        /// An optional image name
        /// </summary>
        public static readonly AttributeTag ImageTitle = new AttributeTag((uint)0x0D15B000, PropertyType.Text);                      // $FileImageName
        /// <summary>
        /// An optional image version number
        /// </summary>
        public static readonly AttributeTag ImageVersion = new AttributeTag((uint)0x0D15C000, PropertyType.Text);                      // $FileImageVer

        /// <summary>
        /// Does the hardware support on-the-fly manipulation of the dipswitches (readonly; update by rebooting)
        /// </summary>
        public static readonly AttributeTag SupportsWritableDipSwitches = new AttributeTag((uint)0x0D15D000, PropertyType.Boolean);     // $HasWritableDips
        /// <summary>
        /// Allow an anybody with access to the hardware to reset safemode (as opposed to just trusted users; readonly)
        /// </summary>
        public static readonly AttributeTag UserDirectedSafeModeSwitch = new AttributeTag((uint)0x0D15E000, PropertyType.Boolean); // $EnableSafeModePower
        /// <summary>
        /// Allow applications to log crash messages to configured serial port on boot (bit flag value is 2; readonly)
        /// </summary>
        public static readonly AttributeTag ConsoleOutSwitch = new AttributeTag((uint)0x0D15F000, PropertyType.Boolean);                    // $ConsoleOutBit
        /// <summary>
        /// Allow target to force an IP to the next boot when user presses safemode button (readonly)
        /// </summary>
        public static readonly AttributeTag IpResetSwitch = new AttributeTag((uint)0x0D160000, PropertyType.Boolean);                      // $SupportIpResetBit

        /// <summary>
        /// Returns version of safemode system
        /// </summary>
        public static readonly AttributeTag SafeModeVersion = new AttributeTag((uint)0x0D180000, PropertyType.Text);             // $SafeModeDescription
    }

}
