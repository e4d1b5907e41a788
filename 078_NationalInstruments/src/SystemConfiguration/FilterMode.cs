/*
 * Filter modes start at 1, leaving zero, the default, without a name.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum FilterMode
	{
		MatchValuesAll = 1,
		MatchValuesAny,
		MatchValuesNone,
		AllPropertiesExist
	}
}
