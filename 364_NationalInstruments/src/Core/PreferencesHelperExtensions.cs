#pragma warning disable 1591

namespace NationalInstruments.Core
{
	public static class PreferencesHelperExtensions
	{
		/// <summary>
		/// Sets <paramref name="property"/> of <paramref name="visual"/> from the preference and writes its later changes
		/// back (<see cref="PreferencesHelper.BindToPreference{T}"/>); PlatformFramework's docked palette binds through it.
		/// </summary>
		public static void BindToPreference<T>(this PlatformVisual visual, PlatformDependencyProperty property, System.Type qualifier, string optionName, T defaultValue)
		{
			PreferencesHelper.BindToPreference(visual.Visual, property.Property, qualifier, optionName, defaultValue);
		}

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
