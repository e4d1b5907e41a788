using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// Corresponds to the adapter mode attribute, permissible values for the adapter mode property
	/// </summary>
	[Flags]
	public enum AdapterMode : uint
	{
		/// <summary>
		/// The platform services do not directly configure the network keyed off of None values.
		/// Providing None when you mean something other than "We don't know what the adapter is" 
		/// is a serious error. If applications get an adapter configuration back with a mode of None
		/// they should not attempt to configure the adapter.
		/// </summary>
		None = 0,

		/// <summary>
		/// Adapter driver is removed. This invalidates all adapter connections currently active.
		/// Adapter DHCP is deactivated and the physical link is taken down for any wired adapter.
		/// Assigned address(es) should be relinquished.
		/// OSI Physical Layer: Power to Wi-Fi card is lost.
		/// For Wi-Fi adapters active Wi-Fi associations will be removed.
		/// </summary>
		Disabled = 1,

		/// <summary>
		/// OSI Data Link and Network Layers are bridged to the Windows networking stack.
		/// All lower level Windows protocols can be used with a IEEE conformant Ethernet card.
		/// This is used to support TCP/IP and UDP/IP Applications.
		/// Physical link will be taken down or left up depending on the rest of configuration.
		/// Connected Wi-Fi cards will use a dynamically generated non-discoverable Wi-Fi infrastructure-mode service set 
		/// in order to meet the physical link requirements. 
		/// </summary>
		TcpIpEthernet = (1 << 1),

		/// <summary>
		/// Adapter driver is removed. This invalidates all adapter connections currently active.
		/// Adapter DHCP is deactivated and the physical link is taken down for any wired adapter.
		/// Assigned address(es) should be relinquished.
		/// OSI Physical Layer: Power to Wi-Fi card is lost.
		/// For Wi-Fi adapters active Wi-Fi associations will be removed.
		/// </summary>
		Deterministic = (1 << 2),

		/// <summary>
		/// Sets an adapter up to provide OSI Data Link Layer for EtherCat.
		/// Adapter driver is removed. This invalidates all adapter connections currently active.
		/// Adapter DHCP is deactivated and the physical link is taken down for any wired adapter.
		/// Assigned address(es) should be relinquished.
		/// OSI Physical Layer: Power to Wi-Fi card is lost.
		/// For Wi-Fi adapters active Wi-Fi associations will be removed.
		/// </summary>
		EtherCAT = (1 << 3),

		/// <summary>
		/// When the gev flag is set, we will need to setup an adapter for GigE Vision traffic.
		/// </summary>
		GEV = (1 << 4),

		/// <summary>
		/// OSI Data Link and Network Layers are bridged to the Windows networking stack.
		/// All lower level Windows protocols can be used with Wi-Fi cards that support infrastructure.
		/// This is used to support TCP/IP and UDP/IP Applications.
		/// Wi-Fi adapters will use a normal association to a Wi-Fi SSID in infrastructure mode.
		/// </summary>
		TcpIpWlan = (1 << 5),

		/// <summary>
		/// OSI Data Link and Network Layers are bridged to the Windows networking stack.
		/// All lower level Windows protocols can be used with Wi-Fi cards that support infrastructure.
		/// This is used to support TCP/IP and UDP/IP Applications.
		/// The adapter acts as a Wi-Fi Access Point.
		/// </summary>
		TcpIpAccessPoint = (1 << 6)
	}

	/// <summary>
	/// The kind of a network adapter
	/// </summary>
	public enum AdapterType : uint
	{
		/// <summary>
		/// Do not use None to indicate anything other than "We don't know what it is. This is a serious error.
		/// </summary>
		None = 0,

		/// <summary>
		/// Should always be populated for all wired adapters.
		/// Should never be populated for Wi-Fi adapters.
		/// </summary>
		Ethernet = 1,

		/// <summary>
		/// Should always be populated for all Wi-Fi adapters.
		/// Should never be populated for wired adapters.
		/// </summary>
		Wlan = 2
	}

	/// <summary>
	/// Types of configuration access a connection can have
	/// </summary>
	public enum ConfigAccess : uint
	{
		/// <summary>
		/// Local or trusted connection.
		/// C# connections will be local unless running in an out of process context.
		/// </summary>
		LocalOnly = 0,

		/// <summary>
		/// LocalAndRemote is 1 and LocalOnly is 0, so this enum is a plain choice rather than a set
		/// of flags.
		/// </summary>
		LocalAndRemote = 1
	}

	/// <summary>
	/// How an adapter requests its TCP/IP address
	/// </summary>
	[Flags]
	public enum TcpIpRequestMode : uint
	{
		/// <summary>
		/// Not User configurable. 
		/// Do not use None to indicate anything other than "We don't know what the device support". 
		/// Providing None when you mean something other than "We don't know what the adapter requests is" 
		/// is a serious error. If applications get an adapter configuration back with a mode of None
		/// they should not attempt to configure the adapter.
		/// </summary>
		None = 0,

		/// <summary>
		/// Device has a static ip address assigned to it.
		/// </summary>
		Static = (1 << 0),

		/// <summary>
		/// Bits 1 through 3 follow Static at bit 0, so any mix of request modes fits in one uint
		/// value.
		/// </summary>
		DhcpLinkLocal = (1 << 1),

		LinkLocalOnly = (1 << 2),

		DhcpOnly = (1 << 3)
	}

	/// <summary>
	/// Not User configurable. 
	/// </summary>
	[Flags]
	public enum TcpLinkSpeed : uint
	{
		/// <summary>
		/// Do not use None to indicate anything other than "We don't know what the device supports". 
		/// Providing None when you mean something other than "We don't know what the adapter requests is" 
		/// is a serious error. If applications get an adapter configuration back with a mode of None
		/// they should not attempt to configure the adapter.
		/// </summary>
		None = 0,

		/// <summary>
		/// Default configuration sets the wired adapter into auto link mode. This will if the NIC supports it, use 
		/// Auto Negotiated. Manual NIC link service is only used by devices with a lot of enterprise IT staff, since this
		/// also involves manually (centrally) configuring the switch connected to the adapter.
		/// </summary>
		Auto = (1 << 0),

		/// <summary>
		/// Each wired speed and duplex setting has its own bit, from bit 1 up to bit 6, so a device
		/// can report every speed it supports as one combined value.
		/// </summary>
		TenMbHalf = (1 << 1),

		TenMbFull = (1 << 2),

		HundredMbHalf = (1 << 3),

		/// <summary>
		/// Most commonly used Ethernet link service, "True Fast Ethernet". Signaling rate of the cable is 100MHz.
		/// </summary>
		HundredMbFull = (1 << 4),

		/// <summary>
		/// Wired speeds end at bit 6 and the Wi-Fi standards start at bit 17; the bits in between
		/// are unused, which keeps the two groups apart when values are combined.
		/// </summary>
		GigabitHalf = (1 << 5),

		/// <summary>
		/// Commonly used link service for modern desktop and server applications. 
		/// "True Ethernet" designates this, although other link services do in fact meet the same IEEE conformance standards.
		/// </summary>
		GigabitFull = (1 << 6),

		/// <summary>
		/// Typical Wi-Fi counterpart to Ethernet.
		/// </summary>
		Wlan80211a = (1 << 17),

		/// <summary>
		/// One of the most popular Wi-Fi link services.
		/// </summary>
		Wlan80211b = (1 << 18),

		/// <summary>
		/// This is the most popular Wi-Fi Link Service.
		/// </summary>
		Wlan80211g = (1 << 19),

		/// <summary>
		/// Always indicates that an installed card is capable of 802.11n support in at least the 2.XGig band.
		/// </summary>
		Wlan80211n = (1 << 20),

		/// <summary>
		/// This is the highest bit used, 1 &lt;&lt; 21, which equals 2097152 and fits easily in the
		/// uint base type.
		/// </summary>
		Wlan80211n5GHz = (1 << 21)
	}

	/// <summary>
	/// How a device detects TCP packets
	/// </summary>
	[Flags]
	public enum TcpPacketDetection : uint
	{
		/// <summary>
		/// Not User configurable. 
		/// Do not use None to indicate anything other than a serious error meaning
		/// "We don't know how this device detects TCP packets". 
		/// </summary>
		None = 0,

		/// <summary>
		/// The three detection methods use separate bits, so a device can report that it supports
		/// more than one of them.
		/// </summary>
		LineInterrupt = (1 << 0),

		Polling = (1 << 1),

		SignaledInterrupt = (1 << 2)
	}

	/// <summary>
	/// Corresponds to the Wi-Fi connection status attribute on all Wi-Fi adapters
	/// </summary>
	public enum WlanConnectionStatus : int
	{
        /// <summary>
        /// This enum uses signed int values numbered 0 to 6 in order, unlike the flag enums here,
        /// so each value stands for exactly one status.
        /// </summary>
        NotConnected = 0,

        Connected = 1,

        Associating = 2,

        Authenticating = 3,

        ConnectionFailed = 4,

        AuthenticationFailed = 5,

		/// <summary>
		/// Not applicable for the ADLs, however we are including this value to match 
		/// the driver values (networkManager.c).
		/// </summary>
        Scanning = 6
    }

	/// <summary>
	/// Not all values are permissible on all devices.
	/// </summary>
	[Flags]
	public enum WlanConnectionType : uint
	{
		/// <summary>
		/// Removes all stored Wi-Fi connection
		/// </summary>
		None = 0,

		/// <summary>
		/// Infrastructure connection types rely on services provided by 
		/// Wi-Fi Access Points. 
		/// </summary>
		Infrastructure = (1 << 0),

		/// <summary>
		/// AdHoc Wi-Fi connections do not rely on services like authentication and
		/// logical network isolation provided by Wi-Fi Access Points.
		/// </summary>
		AdHoc = (1 << 1)
	}

	/// <summary>
	/// Top level checked indicates if a land-based mobile device must be connected locked
	/// to an infrastructure Wi-Fi connection providing permission for devices to emit power in a certian frequency
	/// band. This setting is to true on all out of the box Platform Services Devices. 
	/// </summary>
	public enum WlanCountryCodeLockCondition : uint
	{
		/// <summary>
		/// Country code lock is disabled   This means the Wi-Fi adapter can be used without being connected to 
		/// any infrastructure connected Wi-Fi services in order to save RF Power. Only valid for fixed devices.
		/// Must be true for mobile devices intended for land base
		/// </summary>
		Never = 0,

		/// <summary>
		/// The Radio Frequency Transmitters can never power up unless the device is Wi-Fi-associated to an Infrastructure Service
		/// (typically a Wi-Fi Access Point). When this condition is selected and the device is Wi-Fi-associated to an infrastructure service,
		/// the transmitters are powered. The will be powered down unless associated.
		/// </summary>
		Always = 1,

		/// <summary>
		/// The transmitters will be set into an "off state - ask for permission".
		/// This can be used to control RF subsystems in order to save batter life when no network access is available.
		/// This is only applicable to the ADL-Lx, which are battery operated devices.
		/// Does not create any network connections on this adapter.
		/// Will still block network connections and services on all other adapters.
		/// </summary>
		IfAdapterEnabled = 2
	}

	/// <summary>
	/// Not all bits are settable on all devices, it depends on hardware / driver combinations.
	/// </summary>
	[Flags]
	public enum WlanEapType : uint
	{
		/// <summary>
		/// None is a valid value combination. it tells the operating system 
		/// to use inherent loacal security database to validate the credential. 
		/// </summary>
		None = 0,

		/// <summary>
		/// Only supported on ADL-1. If this is not selected, the IEEE standard
		/// only allows AES encryption be used with EAP - TLS.
		/// </summary>
		EapTls = (1 << 0),

		/// <summary>
		/// The EAP types take bits 0 to 4, and All is the OR of them, 1 + 2 + 4 + 8 + 16 = 31.
		/// </summary>
		EapTtls = (1 << 1),

		EapFast = (1 << 2),

		Leap = (1 << 3),

		Peap = (1 << 4),

		All = (EapTls | EapTtls | EapFast | Leap | Peap)
	}

	/// <summary>
	/// Wi-Fi quality of service priority classes
	/// </summary>
	[Flags]
	public enum WlanQoSPriorityClass : uint
	{
		/// <summary>
		/// If none of these attributes are selected, the default mode of operation is disabled.
		/// Discard low priority traffic
		/// </summary>
		Disabled = 1,

		/// <summary>
		/// Translates Into an Application / Operating System Provide Service Level / Guarantee mapping to 802.11 WMM TID Level 0
		/// </summary>
		LowBackground = 2,

		/// <summary>
		/// Translates Into an Application / Operating System Provide Service Level / Guarantee mapping to 802.11 WMM TID Level 3
		/// </summary>
		NormalBestEffort = 4,

		/// <summary>
		/// Translates Into an Application / Operating System Provide Service Level / Guarantee mapping to 802.11 WMM TID Level 5
		/// </summary>
		HighVideo = 8,

		/// <summary>
		/// Translates Into an Application / Operating System Provide Service Level / Guarantee mapping to 802.11 WMM TID Level 6
		/// </summary>
		CriticalVoice = 16
	}

	/// <summary>
	/// Wi-Fi security types
	/// </summary>
	[Flags]
	public enum WlanSecurityType : uint
	{
		/// <summary>
		/// Disassociates from any previous BSSID and / or SSID.
		/// </summary>
		None = 0,

		/// <summary>
		/// NotSupported is 1, which is bit 0, and Open is 2, which is bit 1; after them the types
		/// take bits 2 to 6. NotSupported is left out of All.
		/// </summary>
		NotSupported = 1,

		/// <summary>
		/// Accepts wifi association packets from any remote system and permits
		/// a wi-fi connection to be made
		/// </summary>
		Open = 2,

		/// <summary>
		/// All is 2 + 4 + 8 + 16 + 32 + 64 = 126, which is every security type except NotSupported.
		/// </summary>
		Wep = (1 << 2),

		WpaPsk = (1 << 3),

		WpaEap = (1 << 4),

		Wpa2Psk = (1 << 5),

		Wpa2Eap = (1 << 6),

		/// <summary>
		/// Do not use this as a value, it is only used for binary math to combine multiple security types
		/// </summary>
		All = (Open | Wep | WpaPsk | WpaEap | Wpa2Psk | Wpa2Eap)
	}
}
//end Constants
