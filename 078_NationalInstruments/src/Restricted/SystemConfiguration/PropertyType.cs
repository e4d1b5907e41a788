/*
 * Numbers property value kinds 1 to 4, then 6 and 7, leaving 5 unused.
 */
namespace NationalInstruments.Restricted.SystemConfiguration
{
	internal enum PropertyType
	{
		Bool = 1,
		Int,
		UInt,
		Double,
		String = 6,
		Timestamp
	}
}
