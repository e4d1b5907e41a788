/*
 * Default is 0; each other language holds a fixed hexadecimal code.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum Language
	{
		Default = 0,
		ChineseSimplified = 0x804,
		English = 0x409,
		French = 0x40C,
		German = 0x407,
		Japanese = 0x411,
		Korean = 0x412
	}
}
