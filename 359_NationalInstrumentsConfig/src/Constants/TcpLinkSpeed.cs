using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The link speed or data rate an adapter is configured for.
	/// </summary>
	[Flags]
	public enum TcpLinkSpeed : uint
	{
		None = 0x0,

		/// <summary>
		/// Wired speeds use the low bits 0x1 to 0x40 and wireless rates start at 0x20000, so the
		/// two groups never share a bit.
		/// </summary>
		Auto = 0x1,                             //!< Auto
		TenMbHalf = 0x2,                        //!< 10base Half-Duplex
		TenMbFull = 0x4,                        //!< 10base Full-Duplex
		HundredMbHalf = 0x8,                    //!< 100base Half-Duplex
		HundredMbFull = 0x10,                   //!< 100base Full-Duplex
		GigabitHalf = 0x20,                     //!< 1000base Half-Duplex
		GigabitFull = 0x40,                     //!< 1000base Full-Duplex

		/// <summary>
		/// Decimal value and hex comment must stay in step; each wireless rate is the previous one
		/// doubled.
		/// </summary>
		Wlan80211a = 131072, // 0x00020000   //!< 802.11a
		Wlan80211b = 262144, // 0x00040000   //!< 802.11b
		Wlan80211g = 524288, // 0x00080000   //!< 802.11g
		Wlan80211n = 1048576, // 0x00100000  //!< 802.11n
		Wlan80211n5GHz = 2097152, // 0x00200000 //!< 802.11n 5GHz
	}
}
