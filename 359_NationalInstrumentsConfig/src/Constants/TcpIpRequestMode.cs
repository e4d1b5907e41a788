using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// An adapter's Request Mode lets you set how TCP/IP requests for an address
	/// are handled.
	/// </summary>
	[Flags]
	public enum TcpIpRequestMode : uint
	{
		/// <summary>
		/// Flags values: one or more request modes can be combined, and None (0) means no bit is
		/// set.
		/// </summary>
		None = 0,
		Static = 1,
		DhcpLinkLocal = 2,
		LinkLocalOnly = 4,
		DhcpOnly = 8,
	}
}
