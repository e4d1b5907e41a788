using System.ComponentModel.Composition;

using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Feature toggles for the remote native target
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExportFeatureToggles]
    [ExposeFeatureToggle(ClassesCategory, UserDefinedClassWithoutTypeInfoDescription, UserDefinedClassWithoutTypeInfo, CodeReadiness.StagedRelease)]
    [ExposeFeatureToggle(RTInteractiveRunCategory, InteractiveRunImprovementDescription, InteractiveRunImprovement, CodeReadiness.Development)]
    [ExposeFeatureToggle(RTExecutionCategory, AllowNIUsrpOnRtTargetDescription, UsrpSharedLibraryAllowed, CodeReadiness.Inactive)]
    public class RemoteNativeTargetFeatureToggles : FeatureTogglesProvider<RemoteNativeTargetFeatureToggles>
    {
        /// <summary>
        /// The unique export identifier for the feature toggles.
        /// </summary>
        public const string ExportIdentifierKey = "{FAC6DB70-F743-4B50-A0CB-C9783C1EE5FF}";

        // Here are the feature toggles categories for realtime
        private const string ClassesCategory = "Classes";

        /// <summary>
        /// Categories group the switches in the toggle list. Class support is exposed at StagedRelease,
        /// the interactive run improvement at Development and USRP shared libraries at Inactive.
        /// </summary>
        private const string RTInteractiveRunCategory = "RT Interactive Run";

        private const string RTExecutionCategory = "RT Execution";

        // Here are the feature toggles for classes
        private const string UserDefinedClassWithoutTypeInfoDescription = "Enable class support on a remote target without the type information";

        // Here are the feature toggles for Interactive run
        private const string InteractiveRunImprovementDescription = "Enable interactive run improvement on a remote target";

        // Here are the feature toggles for RT Execution
        private const string AllowNIUsrpOnRtTargetDescription = "Allow NI USRP shared libraries to run on a remote target";

        // the prefix of the feature names defined in this file.
        private const string FeaturePrefix = "NI.RemoteNativeTarget.FeatureToggles.";

        /// <summary>
        /// The feature name for the UserDefinedClassWithoutTypeInfo
        /// </summary>
        public const string UserDefinedClassWithoutTypeInfo = FeaturePrefix + "UserDefinedClassWithoutTypeInfo";

        /// <summary>
        /// The feature name for the RT Interactive Run Improvement
        /// </summary>
        public const string InteractiveRunImprovement = FeaturePrefix + "InteractiveRunImprovement";

        /// <summary>
        /// The feature name for the RT Usrp Shared Library Allowed
        /// </summary>
        public const string UsrpSharedLibraryAllowed = FeaturePrefix + "UsrpSharedLibraryAllowed";

        /// <summary>
        /// Each cache uses the same feature-name constant as the matching ExposeFeatureToggle
        /// attribute, so the exposed switch and the value read here refer to one feature. The
        /// static initializers build the caches once, before the class is first used.
        /// </summary>
        private static readonly FeatureToggleValueCache _userDefinedClassWithoutTypeInfo = CreateFeatureToggleValueCache(UserDefinedClassWithoutTypeInfo);
        private static readonly FeatureToggleValueCache _interactiveRunImprovement = CreateFeatureToggleValueCache(InteractiveRunImprovement);
        private static readonly FeatureToggleValueCache _usrpSharedLibraryAllowed = CreateFeatureToggleValueCache(UsrpSharedLibraryAllowed);

        /// <summary>
        /// Tells if the UserDefinedClassWithoutTypeInfo feature is enabled or not
        /// </summary>
        public static bool IsUserDefinedClassWithoutTypeInfoEnabled
        {
            get
            {
                // Reads through the cache on every access, so callers get the current state rather
                // than a copy taken earlier.
                return _userDefinedClassWithoutTypeInfo.IsEnabled;
            }
        }

        /// <summary>
        /// Tells if the InteractiveRunImprovement feature is enabled or not
        /// </summary>
        public static bool IsInteractiveRunImprovementEnabled
        {
            get
            {
                // ConnectAndResolveConflictsHelper checks this each time a dialog closes. It
                // decides whether the second radio choice means disconnect or whether OK always
                // means clean up.
                return _interactiveRunImprovement.IsEnabled;
            }
        }

        /// <summary>
        /// Tells if the Usrp Shared Library Allowed feature is enabled or not
        /// </summary>
        public static bool IsUsrpSharedLibraryAllowed
        {
            get
            {
                return _usrpSharedLibraryAllowed.IsEnabled;
            }
        }
    }
}
