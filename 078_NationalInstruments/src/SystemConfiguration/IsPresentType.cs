/*
 * Presence values -2 to 1; default(IsPresentType) is NotPresent, 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum IsPresentType
	{
		Initializing = -2,
		Unknown,
		NotPresent,
		Present
	}
}
