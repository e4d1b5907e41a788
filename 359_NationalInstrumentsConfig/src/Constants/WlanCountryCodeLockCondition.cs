/*
 * Names three conditions for locking the wireless country code, stored as unsigned values 0 to 2.
 */
namespace NationalInstruments.Config.Constants
{
	public enum WlanCountryCodeLockCondition : uint
	{
		Never = 0,
		Always = 1,
		IfAdapterEnabled = 2,
	}
}
