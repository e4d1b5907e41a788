/*
 * LocalOnly is 0, the default, and LocalAndRemote is 1.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum SystemConfigurationAccess
	{
		LocalOnly,
		LocalAndRemote
	}
}
