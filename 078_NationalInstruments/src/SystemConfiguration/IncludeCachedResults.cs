/*
 * Values 0, 1 and 3; 2 is unnamed, and All's 3 contains OnlyIfOnline's bit.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum IncludeCachedResults
	{
		None,
		OnlyIfOnline,
		All = 3
	}
}
