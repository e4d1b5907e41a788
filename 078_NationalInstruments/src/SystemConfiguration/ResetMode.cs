/*
 * Two reset modes; ReinitializeHardware, 0, is the default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ResetMode
	{
		ReinitializeHardware,
		ClearSoftwareSettings
	}
}
