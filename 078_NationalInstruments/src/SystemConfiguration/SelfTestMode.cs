/*
 * Self-test depths 0 to 2; Basic is the default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum SelfTestMode
	{
		Basic,
		Intermediate,
		Full
	}
}
