/*
 * Update modes 0 to 2, with None as the zero default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum FirmwareUpdateMode
	{
		None,
		Manual,
		DriverManaged
	}
}
