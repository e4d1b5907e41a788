/*
 * Security types as single bits 1 to 0x40, with None at 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum SecurityType
	{
		None = 0,
		NotSupported = 1,
		Open = 2,
		Wep = 4,
		WpaPsk = 8,
		WpaEap = 0x10,
		Wpa2Psk = 0x20,
		Wpa2Eap = 0x40
	}
}
