using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The mode or protocol that an adapter is configured to act as.
	/// </summary>
	[Flags]
	public enum AdapterMode : uint
	{
		None = 0,
		Disabled = 1,
		TcpIpEthernet = 2,
		Deterministic = 4,
		EtherCAT = 8,
		GEV = 16,
		TcpIpWlan = 32,
		TcpIpAccessPoint = 64,
	}
}
