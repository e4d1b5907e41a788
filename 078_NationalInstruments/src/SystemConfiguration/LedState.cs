/*
 * LED states as single bits; SolidRed, 0x10, is declared before the blinking 4 and 8.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum LedState
	{
		Off = 0,
		SolidGreen = 1,
		SolidYellow = 2,
		SolidRed = 0x10,
		BlinkingGreen = 4,
		BlinkingYellow = 8,
		BlinkingRed = 0x20
	}
}
