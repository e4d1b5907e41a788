/*
 * Disabled is 0 and Enabled 1; Disabled is the default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum SwitchState
	{
		Disabled,
		Enabled
	}
}
