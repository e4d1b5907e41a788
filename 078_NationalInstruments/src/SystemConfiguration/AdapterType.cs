/*
 * Ethernet is 1 and Wlan 2, so default(AdapterType), 0, has no name.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum AdapterType
	{
		Ethernet = 1,
		Wlan
	}
}
