/*
 * ValidateButDoNotDelete is -1, so default(DeleteMode) is DeleteIfNoDependenciesExist, 0.
 */
namespace NationalInstruments.SystemConfiguration
{
	public enum DeleteMode
	{
		ValidateButDoNotDelete = -1,
		DeleteIfNoDependenciesExist,
		DeleteItemAndAnyDependencies,
		DeleteItemButKeepDependencies
	}
}
