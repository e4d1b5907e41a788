/*
 * Highest is 0, the default, and Exact is 1.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum VersionSelectionMode
	{
		Highest,
		Exact
	}
}
