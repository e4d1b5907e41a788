/*
 * Driver presence as -1, 0 and 1; default(HasDriverType) is NotInstalled.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum HasDriverType
	{
		Unknown = -1,
		NotInstalled,
		Installed
	}
}
