#pragma warning disable 1591

namespace NationalInstruments.Core
{
	public static class PreferencesHelperExtensions
	{
		public static bool IsIncompleteFeatureEnabled(this IPreferencesManager manager, string featureName, CodeReadiness enabledForReadiness)
		{
			// Only a PreferencesHelper honours the readiness level. Any other manager falls back
			// to its single-argument overload, and the readiness level is ignored.
			return (manager as PreferencesHelper)?.IsIncompleteFeatureEnabled(featureName, CodeReadinessSupport.AllowReadiness(enabledForReadiness)) ?? manager.IsIncompleteFeatureEnabled(featureName);
		}

		public static bool IsIncompleteFeatureEnabled(this IPreferencesManager manager, string featureName, bool defaultValue)
		{
			// As above, defaultValue is used only when the manager is a PreferencesHelper.
			return (manager as PreferencesHelper)?.IsIncompleteFeatureEnabled(featureName, defaultValue) ?? manager.IsIncompleteFeatureEnabled(featureName);
		}
	}
}
