/*
 * Each nonzero link speed is one bit: wired speeds 0x2 to 0x40, wireless speeds 0x20000 to
 * 0x200000, with None at 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum LinkSpeed
	{
		None = 0,
		Auto = 1,
		TenMbHalf = 2,
		TenMbFull = 4,
		HundredMbHalf = 8,
		HundredMbFull = 0x10,
		GigabitHalf = 0x20,
		GigabitFull = 0x40,
		Wlan80211a = 0x20000,
		Wlan80211b = 0x40000,
		Wlan80211g = 0x80000,
		Wlan80211n = 0x100000,
		Wlan80211n5GHz = 0x200000
	}
}
