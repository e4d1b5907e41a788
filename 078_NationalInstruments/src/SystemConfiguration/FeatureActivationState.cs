/*
 * Activation states 0 to 2, with None as the zero default.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum FeatureActivationState
	{
		None,
		Unactivated,
		Activated
	}
}
