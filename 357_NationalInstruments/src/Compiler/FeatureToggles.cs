using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Feature toggles for the compiler
	/// </summary>
	public static class FeatureToggles
	{
		/// <summary>
		/// Feature toggle on whether or not to enable the flexible reflection scheduling capabilities
		/// </summary>
		public const string EnableFlexibleReflectionSchedulingName = "NI.Compiler.FeatureToggles.EnableFlexibleReflectionScheduling";

		/// <summary>
		/// Feature toggle on whether or not to switch Component transactions over to a background thread.
		/// </summary>
		public const string EnableTransactedReflectionsOnBackgroundThreadName = "NI.Compiler.FeatureToggles.EnableTransactedReflectionsOnBackgroundThread";

		/// <summary>
		/// Feature toggle on whether or not to switch Component reflection over to a background thread.
		/// </summary>
		public const string EnableNonTransactedReflectionsOnBackgroundThreadName =
			"NI.Compiler.FeatureToggles.EnableNonTransactedReflectionsOnBackgroundThread";

		/// <summary>
		/// Feature toggle on whether or not component uses the eager compile and member dependencies path offensively.
		/// </summary>
		public const string EnableComponentEagerCompileAndMemberDependenciesFeatureName = "NI.Compiler.FeatureToggle.EnableComponentsEagerCompilingMembersFeature";

		/// <summary>
		/// Feature toggle on whether or not the compiler supports custom C executable icons.
		/// </summary>
		public const string EnableIconForWindowsBuiltExecutableFeatureName =
			"NI.ComponentEditor.FeatureToggle.EnableIconForWindowsBuiltExecutable";

		/// <summary>
		/// Toggle for Class Dotted Properties Feature.
		/// </summary>
		public const string ClassDottedPropertiesFeatureToggleName =
			"NI.Compiler.FeatureToggle.EnableClassDottedProperties";

		/// <summary>
		/// Gets whether or not the flexible reflection schedulign feature is enabled. This is only supposed to take effect for
		/// Component and Command since they are intended as top-lvel elements. This is the opposite of the transactions in transactions not able to
		/// trigger reflection infr. This enables transactions to trigger reflections which is one huge step, but is still acceptable.
		/// </summary>
		public static bool EnableFlexibleReflectionSchedulingIncompleteFeature
		{
			// Not cached; every access queries the preferences helper with the key string above,
			// so that string must stay unchanged for existing settings to be found.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableFlexibleReflectionSchedulingName); }
		}

		/// <summary>
		/// Gets whether or not the Component Transaction switch to running it on a background thread is enabled.
		/// </summary>
		public static bool EnableTransactedReflectionsOnBackgroundThreadIncompleteFeature
		{
			// Read independently of the non-transacted switch; either can be on without the other.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableTransactedReflectionsOnBackgroundThreadName); }
		}

		/// <summary>
		/// Gets whether or not the Component Reflection switch to running it on a background thread is enabled.
		/// </summary>
		public static bool EnableNonTransactedReflectionsOnBackgroundThreadIncompleteFeature
		{
			// Independent of the transacted switch above.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableNonTransactedReflectionsOnBackgroundThreadName); }
		}

		/// <summary>
		/// Gets whether or not component uses the eager compile and member dependencies path.
		/// </summary>
		public static bool EnableComponentEagerCompileAndMemberDependenciesFeature
		{
			// This key reads "FeatureToggle" rather than "FeatureToggles"; lookups match on the
			// exact string.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(EnableComponentEagerCompileAndMemberDependenciesFeatureName); }
		}

		/// <summary>
		/// Gets whether or not the executable icon feature is enabled.
		/// </summary>
		public static bool EnableIconForWindowsBuiltExecutableFeature
		{
			// Unlike the other toggles, this calls the extension method statically and passes
			// CodeReadiness.Unfinished as an explicit readiness level. Its key sits under the
			// component editor prefix rather than the compiler prefix.
			get { return Core.PreferencesHelperExtensions.IsIncompleteFeatureEnabled(PreferencesHelper.Instance, EnableIconForWindowsBuiltExecutableFeatureName, CodeReadiness.Unfinished); }
		}

		/// <summary>
		/// Gets whether or not the Class Dotted Properties feature is enabled
		/// </summary>
		public static bool IsClassDottedPropertiesFeatureEnabled
		{
			// Queried on every access like the others.
			get { return PreferencesHelper.Instance.IsIncompleteFeatureEnabled(ClassDottedPropertiesFeatureToggleName); }
		}
	}
}
