/*
 * EAP methods as single bits 1 to 0x10, with None at 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum EapType
	{
		None,
		EapTls = 1,
		EapTtls = 2,
		EapFast = 4,
		Leap = 8,
		Peap = 0x10
	}
}
