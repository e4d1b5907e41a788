/*
 * Packet detection methods as bits 1, 2 and 4, with None at 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum PacketDetection
	{
		None = 0,
		LineInterrupt = 1,
		Polling = 2,
		MessageSignaledInterrupt = 4
	}
}
