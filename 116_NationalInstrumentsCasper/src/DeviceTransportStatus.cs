/*
 * States a device transport can report, from Connected through Broken.
 */
namespace NationalInstruments.Casper
{
	public enum DeviceTransportStatus
	{
		Connected = 0,
		Available = 1,
		Disabled = 2,
		Broken = 3,
	}
}
