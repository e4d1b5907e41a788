/*
 * Sensor details as [Flags] bits, so a value of 3 prints as Reading, Name.
 */
namespace NationalInstruments.SystemConfiguration
{
	[System.Flags]
	public enum SensorInfo
	{
		Reading = 0x1,
		Name = 0x2,
		Nominal = 0x4,
		LowerCritical = 0x8,
		UpperCritical = 0x10
	}
}
