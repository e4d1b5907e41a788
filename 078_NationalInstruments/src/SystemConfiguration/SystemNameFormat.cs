/*
 * Sixteens pick the first part, low digits the second, with 1 hostname, 2 IP, 3 MAC: IpMac is 32 +
 * 3.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum SystemNameFormat
	{
		Hostname = 16,
		HostnameIp = 18,
		HostnameMac = 19,
		Ip = 32,
		IpHostname = 33,
		IpMac = 35,
		Mac = 48,
		MacHostname = 49,
		MacIp = 50
	}
}
