/*
 * Component filters numbered 0 to 3; AllVisible is the default value.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum ComponentTypeFilter
	{
		AllVisible,
		AllVisibleAndHidden,
		OnlyStandard,
		OnlyStartup
	}
}
