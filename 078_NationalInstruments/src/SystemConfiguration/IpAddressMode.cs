/*
 * IP address modes as single bits 1, 2, 4 and 8; zero is unnamed.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum IpAddressMode
	{
		Static = 1,
		DhcpOrLinkLocal = 2,
		LinkLocalOnly = 4,
		DhcpOnly = 8
	}
}
