/*
 * Connection kinds 0 to 2, with None as the zero default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ConnectionType
	{
		None,
		Infrastructure,
		AdHoc
	}
}
