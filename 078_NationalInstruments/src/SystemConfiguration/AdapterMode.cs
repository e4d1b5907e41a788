/*
 * Names adapter modes as single bits from 1 to 64, with 16 unused.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum AdapterMode
	{
		Disabled = 1,
		TcpIpEthernet = 2,
		Deterministic = 4,
		EtherCat = 8,
		TcpIpWlan = 32,
		TcpIpAccessPoint = 64
	}
}
