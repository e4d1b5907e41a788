using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The method used for receiving inbound ethernet packets on an adapter.
	/// </summary>
	[Flags]
	public enum TcpPacketDetection : uint
	{
		/// <summary>
		/// Each method has its own bit so the values can be combined as flags.
		/// </summary>
		None = 0,
		LineInterrupt = 1,
		Polling = 2,
		SignaledInterrupt = 4,
	}
}
