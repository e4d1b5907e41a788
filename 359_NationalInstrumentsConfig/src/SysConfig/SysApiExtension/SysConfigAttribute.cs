using System;

namespace NationalInstruments.Config.SysConfig.SysApiExtension
{
    /// <summary>
    /// The attributes published by system configuration to System API.
    /// </summary>
    /// <remarks>
    /// When writing default string to System API you need to write it as a ASCII string to avoid issue with non-ASCII
    /// characters.
    /// </remarks>
    public enum SysConfigAttribute
    {
        /// <summary>
        ///  (RO) System State String. Set by subsystems to indicate the 
        /// operation state of the system. This string will be revealed to 
        /// clients in system status dialogs.
        /// </summary>
        SystemStateString = 0x0D010000,

        /// <summary>
        /// (WO) Selects a wireless network to use for the next add.
        /// </summary>
        WirelessNetworkSelection = 0x0D011000,

        /// <summary>
        /// (R/W) Determines whether the system will fail if any network
        /// adapter is unable to properly configure its IP address.  Setting this to TRUE will ensure that
        /// all connectivity startups will not complete until all adapters are configured.  It will also
        /// set thte Application Loader language taskbar update pass and fail messages.  If eth0 or 
        /// wireless is primary, halt on failure will cause these messages to display.
        /// </summary>
        SystemHaltOnIPFailure = 0x0D101000,

        /// <summary>
        /// (R/W) Sets the adapter configuration mode. Only adapter modes from SupportedAdapterModes may be set. Reset to None to automatically choose an adapter mode.
        /// </summary>
        AdapterMode = 0x0D102000,

        /// <summary>
        /// (RO) A bitwise OR value indicating the adapter modes supported by this adapter.
        /// </summary>
        SupportedAdapterModes = 0x0D103000,
        
        /// <summary>
        /// (RO) An adapter's MAC address.
        /// </summary>
        MACAddress = 0x0D104000,

        /// <summary>
        /// (R/W) Sets the TCP/IP configuration mode for adapter. Only modes from SupportedTcpIpModes may be set.
        /// </summary>
        TcpIPRequestMode = 0x0D105000,

        /// <summary>
        /// (RO) A comma seperated list of TCP/IP configuration modes supported by this adapter. 
        /// The value of this attribute can be one of the TcpSupportedIPRequestMode value.
        /// </summary>
        TcpSupportedIPRequestMode = 0x0D106000,

        /// <summary>
        /// (RW) The first IPv4 address from the given adapter.
        /// </summary>
        /// <remarks>
        /// The range for each section of an IP address is 0-255 and the sections are separated by '.' (Example: 203.0.113.89)
        /// </remarks>
        TcpIPv4Address0 = 0x0D107000,

        /// <summary>
        /// (RO) The number of IPv4 addresses bound to an adapter.
        /// </summary>
        TcpIPv4AddressCount = 0x0D108000,

        /// <summary>
        /// (RW) The IPv4 subnet for the given adapter.
        /// </summary>
        /// <remarks>
        /// The range for each section of an IP address is 0-255 and the sections are separated by '.' (Example: 255.255.0.0)
        /// </remarks>
        TcpIPv4Subnet = 0x0D109000,

        /// <summary>
        /// (RW) The IPv4 gateway for the given adapter.
        /// </summary>
        /// <remarks>
        /// The range for each section of an IP address is 0-255 and the sections are separated by '.' (Example: 10.1.11.254)
        /// </remarks>
        TcpIPv4Gateway = 0x0D10A000,

        /// <summary>
        /// (RW) The IPv4 DNS server for the given adapter.
        /// </summary>
        /// <remarks>
        /// The range for each section of an IP address is 0-255 and the sections are separated by '.' (Example: 203.0.113.1)
        /// </remarks>
        TcpIPv4DnsServer = 0x0D10B000,

        /// <summary>
        /// (RO) The first IPv6 address from the given adapter.
        /// </summary>
        TcpIPv6Address = 0x0D10C000,

        /// <summary>
        /// (RO) The IPv6 gateway from the given adapter.
        /// </summary>
        TcpIPv6Gateway = 0x0D10D000,

        /// <summary>
        /// (RO) The IPv6 DNS server from the given adapter.
        /// </summary>
        TcpIPv6DnsServer = 0x0D10E000,

        /// <summary>
        /// (R/W) The preferred link speed, duplex, and auto-crossover setting for an adapte
        /// </summary>
        TcpPreferredLinkSpeed = 0x0D10F000,

        /// <summary>
        /// (RO) The supported link speed configurations for the given adapter.
        /// </summary>
        TcpSupportedLinkSpeeds = 0x0D110000,

        /// <summary>
        /// (RO) The current link speed for the given adapter
        /// </summary>
        TcpCurrentLinkSpeed = 0x0d111000,

        /// <summary>
        /// (RO) True if auto-cross over is on for the given adapter.
        /// </summary>
        TcpIsAutoCrossover = 0x0d112000,

        /// <summary>
        /// (R) Indicates that adapter is attempting to renew a former DHCP assigned address
        /// </summary>
        TcpRequestPreviousIP = 0x0d113000,

        /// <summary>
        /// (R) The system's fully qualified DNS name. contains both the hostname and domain name.
        /// </summary>
        /// <remarks>
        /// The hostname must contain only alphanumeric characters and hyphens. It must begin and end with a character.  (Example: host.example)
        /// </remarks>
        TcpFullDnsName = 0x0D114000,

        /// <summary>
        /// (RO) Time a lease was given
        /// </summary>
        TcpLeaseObtainedTime = 0x0d115000,

        /// <summary>
        /// (RO) Time a lease will expire
        /// </summary>
        TcpLeaseExpireTime = 0x0d116000,
        
        /// <summary>
        /// (R/W) Largest packet size supported by the NIC
        /// </summary>
        TcpMaxTransmissionUnit = 0x0d117000,

        /// <summary>
        /// (R/W) Ethercat Master ID (an unsigned integer number on a system where an adapter is configured in the EtherCat mode. Otherwise this value will be negative one.
        /// </summary>
        EtherCATMasterID = 0x0d118000,

        /// <summary>
        /// (RO) The packet detection method possible for a given adapter.
        /// </summary>
        TcpSupportedPacketDetection = 0x0d119000,
        
        /// <summary>
        /// (R/W) The packet detection method currently in use for a given adapter.
        /// </summary>
        TcpCurrentPacketDetection = 0x0d11A000,
        
        /// <summary>
        /// (R/W) The polling interval in milliseconds for a given adapter.
        /// This feature is only useable on cesgb-600 PowerPC and DIN Rail targets.
        /// </summary>
        TcpPollingInterval = 0x0d11B000,

        /// <summary>
        /// (R/W) If the system is in a locked mode section, this attribute will 
        /// indicate which controlling client reserved the system. If the system is not
        /// in a locked mode section, this attribute will be VT_NULL.
        /// </summary>
        SystemReservedBy = 0x0D11C000,

        /// <summary>
        /// (R/W) This tag describes the system's current locale, which
        /// dictates how system messages and labels of things show up on a system.
        /// </summary>
        SystemCurrentLocale = 0x0D11D000,

        /// <summary>
        /// (RO) This tag describes the locales that this this system has 
        /// support for, which dictates how system messages and labels of things show up
        /// on a system. This property is a comma seperated string.
        /// </summary>
        SystemSupportedLocales = 0x0D11E000,

        /// <summary>
        /// (<b>RO</b>) The number of milliseconds since Jan 1, 1970. This attribute return 
        /// the local time of the target
        /// </summary>
        SystemCurrentTime = 0x0D11F000,

        /// <summary>
        /// (RO) the time zone of the target.
        /// </summary>
        SystemTimeZone = 0x0D120000,

        /// <summary>
        /// (R/W) If true, when the "Restore Defaults" button is clicked, the network 
        /// will revert to an adapter's default mode. If false, the network will remain 
        /// untouched.
        /// </summary>
        SystemPwdProtectResets = 0x0D121000,

        /// <summary>
        /// (RO) The amount of free space in Bytes on disk 0.
        /// </summary>
        SystemDisk0SizeFree = 0x0D122000,

        /// <summary>
        /// (RO) The total size in Bytes of disk 0.
        /// </summary>
        SystemDisk0Size = 0x0D123000,

        /// <summary>
        /// (RO) The amount of free space in Bytes on disk 1.
        /// </summary>
        SystemMemorySizeFree = 0x0D124000,

        /// <summary>
        /// (RO) The total size in Bytes of disk 1.
        /// </summary>
        SystemMemorySize = 0x0D125000,

        /// <summary>
        /// (RW) A value indicating whether this adapter is the primary adapter
        /// for the system. A true value indicates this is the primary adapter.
        /// </summary>
        AdapterIsPrimary = 0x0D126000,

        /// <summary>
        /// (RW) Scratch-pad user data 1. This is a string value that is preserved between boot cycles.
        /// The value must be an ASCII string.
        /// </summary>
        SystemUserData1 = 0x0D127000,

        /// <summary>
        /// (RW) Scratch-pad user data 2. This is a string value that is preserved between boot cycles.
        /// The value must be an ASCII string.
        /// </summary>
        SystemUserData2 = 0x0D128000,

        /// <summary>
        /// Indicates that we should ignore any requests to change the primary adapter
        /// because it is already set by the user.
        /// </summary>
        SystemPrimaryChangeLocked = 0x0D129000,

        /// <summary>
        /// The identifier string of the primary adapter.
        /// </summary>
        SystemPrimaryAdapterItemName = 0x0D12A000,        

        /// <summary>
        /// Unlike the members around it, this tag has no access note. It sits between
        /// SystemPrimaryAdapterItemName and AdapterType in the value sequence.
        /// </summary>
        SystemCurrentTimeOffset = 0x0D12B000,

        /// <summary>
        /// (RO) Specifies the type of this system adapter.  Value is bitwise enum.
        /// </summary>
        AdapterType = 0x0D12C000,

        #region Wireless Network

        /// <summary>
        /// (RO) The name of the available network. (In format of (SSIDx), where x is the index)
        /// </summary>
        WlanAvailableSsid0 = 0x0D12D000,

        /// <summary>
        /// (RO) The MAC of the available network. (In format of (BSSIDx), where x is the index)
        /// </summary>
        WlanAvailableBssid0 = 0x0D147000,

        /// <summary>
        /// (RO) The connection type of the available network. (In format of (ConnectionTypex), where x is the index)
        /// </summary>
        WlanAvailableConnectionType0 = 0x0D12E000,

        /// <summary>
        /// (RO) The security type of the available network. (In format of (SecurityTypex), where x is the index)
        /// </summary>
        WlanAvailableSecurityType0 = 0x0D12F000,

        /// <summary>
        /// (RO) The EAP of the available network. (In format of (EapTypex), where x is the index)
        /// </summary>
        WlanAvailableEapType0 = 0x0D130000,

        /// <summary>
        /// (RO) The link quality of the available network. (In format of (LinkQualityx), where x is the index)
        /// </summary>
        WlanAvailableLinkQuality0 = 0x0D131000,

        /// <summary>
        /// (RO) The channel number of the available network. (In format of (ChannelNumberx), where x is the index)
        /// </summary>
        WlanAvailableChannelNumber0 = 0x0D132000,

        /// <summary>
        /// (RO) The connection speed of the available network. (In format of (LinkSpeedx), where x is the index)
        /// </summary>
        WlanAvailableLinkSpeed0 = 0x0D133000,

        /// <summary>
        /// (RO) The total number of available network.
        /// </summary>
        WlanAvailableCount = 0x0D134000,

        /// <summary>
        /// (RO) The name of the saved network. (In format of (PreferredSsidx), where x is the index)
        /// </summary>
        WlanSavedNetworksSSID0 = 0x0D135000,

        /// <summary>
        /// (RO) The connection type of the available network. (In format of (ConnectionTypex), where x is the index)
        /// </summary>
        WlanSavedNetworksConnectionType0 = 0x0D14A000,

        /// <summary>
        /// (RO) The security type of the available network. (In format of (SecurityTypex), where x is the index)
        /// </summary>
        WlanSavedNetworksSecurityType0 = 0x0D14B000,

        /// <summary>
        /// (RO) The total number of saved network.
        /// </summary>
        WlanSavedNetworksCount = 0x0D136000,

        /// <summary>
        /// (RO) The name of the current network.
        /// </summary>
        WlanCurrentSsid = 0x0D137000,

        /// <summary>
        /// (RO) The connection type of the current network.
        /// </summary>
        WlanCurrentConnectionType = 0x0D138000,

        /// <summary>
        /// (RO) The security type of the current network.
        /// </summary>
        WlanCurrentSecurityType = 0x0D139000,

        /// <summary>
        /// (RO) The EAP type of the current network.
        /// </summary>
        WlanCurrentEapType = 0x0D13A000,

        /// <summary>
        /// (RO) The link quality from the current network.
        /// </summary>
        WlanCurrentLinkQuality = 0x0D13B000,

        /// <summary>
        /// (RO) The MAC address of the current network.
        /// </summary>
        WlanCurrentBssid = 0x0D13C000,

        /// <summary>
        /// (W) Enable the background scan.
        /// </summary>
        WlanBackgroundScanEnabled = 0x0D13D000,

        /// <summary>
        /// (R) The 2-character country code used for wireless regulatory restriction
        /// </summary>
        WlanCountryCode = 0x0D13E000,

        /// <summary>
        /// (R) Determines whether the country code is locked, permitting or preventing end users to change the wireless country
        /// code. If country code is locked, the intended users are engineers rather than end users, since they know how to turn off the locking. Valid value are 0, 1, and 2, which stands for
        /// never, always, and if adapter is enabled, respectively. 
        /// </summary>
        WlanCountryCodeLockCondition = 0x0d143000,

        /// <summary>
        /// (R) The factory country code of the device. It has a fixed value, which mostly defines the use of the wireless. 
        /// </summary>
        WlanFactoryCountryCode = 0x0d149000,
        
        /// <summary>
        /// (W) The channel number for Wireless Ad-Hoc mode.
        /// </summary>
        WlanChannelNumber = 0x0D13F000,

        /// <summary>
        /// (W) The identity for security authentication.
        /// </summary>
        WlanSecurityIdentity = 0x0D140000,

        /// <summary>
        /// (W) The encrypted network key.
        /// </summary>
        WlanSecurityKey = 0x0D141000,

        /// <summary>
        /// (W) The name of the client certificate.
        /// </summary>
        WlanClientCertificate = 0x0D142000,

        /// <summary>
        /// (R) The supported wireless connection types for creating a network.
        /// </summary>
        WlanSupportedCreateConnectionTypes = 0x0D144000,

        /// <summary>
        /// (R) The supported wireless security types for creating an Ad-Hoc network.
        /// </summary>
        WlanSupportedCreateAdHocSecurityTypes = 0x0D145000,

        /// <summary>
        /// (R) The supported wireless security types for creating an Access Point network.
        /// </summary>
        WlanSupportedCreateAccessPointSecurityTypes = 0x0D146000,

        /// <summary>
        /// (R) Current Network Connection status of the adapter. 
        /// </summary>
        WlanConnectionStatus = 0x0D148000,

        /// <summary>
        /// (R/W) The Quality of service priority class is put on the WLAN.
        /// </summary>
        WlanQoSPriorityClass = 0x0D14C000,

        /// <summary>
        /// (R) The supported WLAN QoS priority class.
        /// </summary>
        WlanSupportedQoSPriorityClasses = 0x0D14D000,

        #endregion
    }

    /// <summary>
    /// The configuration modes of a network adapter.
    /// </summary>
    [Flags]
    public enum AdapterMode : uint
    {
        /// <summary>
        /// None is 0 and is not a flag bit. Writing it to AdapterMode asks the system to choose the
        /// mode automatically.
        /// </summary>
        None             = 0,
        /// <summary>
        /// Each mode is a single bit, so SupportedAdapterModes can OR them together. For example,
        /// Disabled | TcpIpEthernet | EtherCAT is 11.
        /// </summary>
        Disabled         = 1,
        TcpIpEthernet    = 1 << 1,
        Deterministic    = 1 << 2,
        EtherCAT         = 1 << 3,
        GEV              = 1 << 4,
        TcpIpWlan        = 1 << 5,
        TcpIpAccessPoint = 1 << 6
    }

    /// <summary>
    /// The type of a network adapter.
    /// </summary>
    [Flags]
    public enum AdapterType : uint
    {
        /// <summary>
        /// There is no None member, so 0 means no type. Ethernet | Wlan is 3.
        /// </summary>
        Ethernet = 1 << 0,
        Wlan     = 1 << 1
    }

    /// <summary>
    /// The TCP/IP configuration modes of a network adapter.
    /// </summary>
    [Flags]
    public enum TcpIpRequestMode: uint
    {
        /// <summary>
        /// These are single-bit flags so that the supported set can be combined. For example,
        /// Static | DhcpLinkLocal is 3.
        /// </summary>
        None               = 0,
        Static             = 1,
        DhcpLinkLocal      = 1 << 1,
        LinkLocalOnly      = 1 << 2,
        DhcpOnly           = 1 << 3,
    }

    /// <summary>
    /// The link speed settings of a network adapter.
    /// </summary>
    [Flags]
    public enum TcpLinkSpeed : uint
    {   
        /// <summary>
        /// None is 0. Each bit from Auto up to GigabitFull is a separate wired speed and duplex
        /// setting.
        /// </summary>
        None             = 0,
        Auto             = 1,
        TenMbHalf        = 1 << 1,
        TenMbFull        = 1 << 2,
        HundredMbHalf    = 1 << 3,
        HundredMbFull    = 1 << 4,
        GigabitHalf      = 1 << 5,
        GigabitFull      = 1 << 6,
        /// <summary>
        /// The wireless standards start at bit 17, which leaves bits 7 to 16 unused. Wls80211a is
        /// 131072.
        /// </summary>
        Wls80211a        = 1 << 17,
        Wls80211b        = 1 << 18,
        Wls80211g        = 1 << 19,
        Wls80211n        = 1 << 20,
        Wls80211n5GHz    = 1 << 21
    };

    /// <summary>
    /// The conditions under which the wireless country code is locked.
    /// </summary>
    public enum WlanCountryCodeLockCondition : uint
    {
        /// <summary>
        /// These are plain values, not flags, and they match the 0, 1 and 2 described on the
        /// WlanCountryCodeLockCondition tag.
        /// </summary>
        Never            = 0,
        Always           = 1,
        IfAdapterEnabled = 2
    }

    /// <summary>
    /// The packet detection methods of a network adapter.
    /// </summary>
    [Flags]
    public enum TcpPacketDetection : uint
    {
        /// <summary>
        /// Interrupt is 1 and Polling is 2, and the supported set is their bitwise OR, which is 3.
        /// </summary>
        None                = 0,
        Interrupt           = 1,
        Polling             = 1 << 1,
    }

    /// <summary>
    /// The security types of a wireless network.
    /// </summary>
    [Flags]
    public enum WlanSecurityType : uint
    {
        None            = 0,
        /// <summary>
        /// NotSupported is bit 0, but All leaves it out, so All is 126 rather than 127.
        /// </summary>
        NotSupported    = 1 << 0,
        Open            = 1 << 1,
        Wep             = 1 << 2,
        WpaPsk          = 1 << 3,
        WpaEap          = 1 << 4,
        Wpa2Psk         = 1 << 5,
        Wpa2Eap         = 1 << 6,
        /// <summary>
        /// The composite value covers only the real security types, from Open through Wpa2Eap.
        /// </summary>
        All             = Open | Wep | WpaPsk | WpaEap | Wpa2Psk |Wpa2Eap,
    }

    /// <summary>
    /// The connection types of a wireless network.
    /// </summary>
    [Flags]
    public enum WlanConnectionType : uint
    {
        /// <summary>
        /// None is 0. Both connection types together are 3.
        /// </summary>
        None          = 0,
        Infrastructure= 1 << 0,
        AdHoc         = 1 << 1
    }

    /// <summary>
    /// The EAP authentication types of a wireless network.
    /// </summary>
    [Flags]
    public enum WlanEapType : uint
    {
        None    = 0, 
        EapTls  = 1 << 0,
        EapTtls = 1 << 1,
        EapFast = 1 << 2,
        Leap    = 1 << 3,
        Peap    = 1 << 4,
        /// <summary>
        /// All is 31, which is every EAP bit from EapTls to Peap.
        /// </summary>
        All     = EapTls | EapTtls | EapFast | Leap | Peap
    }

    /// <summary>
    /// Connection status for WLAN Networks
    /// </summary>
    public enum WlanConnectionStatus
    {
        /// <summary>
        /// There are no explicit numbers, so the values run from NotConnected = 0 to Scanning = 6.
        /// Adding or reordering members changes those values.
        /// </summary>
        NotConnected,
        Connected,
        Associating,
        Authenticating,
        ConnectionFailed,
        AuthenticationFailed,
        Scanning
    }

    /// <summary>
    /// Indicates the WLAN QoS priority class.
    /// </summary>
    [Flags]
    public enum WlanQoSPriorityClass : uint
    {
        /// <summary>
        /// There is no zero member, so Disabled is bit 0, which is 1, and the supported classes are
        /// combined with bitwise OR.
        /// </summary>
        Disabled            = 1 << 0,
        LowBackground       = 1 << 1,
        NormalBestEffort    = 1 << 2,
        HighVideo           = 1 << 3,
        CriticalVoice       = 1 << 4
    }
}
