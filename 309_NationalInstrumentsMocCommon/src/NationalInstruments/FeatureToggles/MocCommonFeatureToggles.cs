using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// The parameterized implementation of a class that handles parsing feature toggle entries.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", MocCommonFeatureToggles.ExportIdentifierKey)]
    [ExposeFeatureToggle(MocCommonFeatureToggles.GTypeMemberDependencies, "Enable property accessor dfir dependency", Category = MocCommonFeatureToggles.CompilerFeatureCategory)]
    [ExposeFeatureToggle(MocCommonFeatureToggles.TypeDefinitionSctMemberList, "Enable SCT-based Member List", Category = MocCommonFeatureToggles.ClassesFeatureCategory)]
    [ExposeFeatureToggle(MocCommonFeatureToggles.RemoveClassFunctionality, CodeReadiness.Obsolete)]
    [ExposeFeatureToggle(MocCommonFeatureToggles.FriendsAndCommunityAccessScope)]
    [ExposeFeatureToggle(MocCommonFeatureToggles.TimeStampImprovements)]
    public sealed class MocCommonFeatureToggles : FeatureTogglesProvider<MocCommonFeatureToggles>
    {
        /// <summary>
        /// Export featuretoggle identifier that is used for dynamic loading of the featuretoggle export class
        /// </summary>
        public const string ExportIdentifierKey = "{5BEB625B-B116-4880-B319-5AA6B089DBDC}";
        /// <summary>
        /// The trailing dot is part of every toggle name below, so each full name reads as this
        /// prefix followed directly by the short name.
        /// </summary>
        private const string FeaturePrefix = "NI.MocCommon.FeatureToggles.";
        /// <summary>
        /// Private constants are usable in the ExposeFeatureToggle attributes above because
        /// attribute arguments are compile-time constants resolved inside this class.
        /// </summary>
        private const string CompilerFeatureCategory = "MocCommon";
        private const string ClassesFeatureCategory = "Classes";
        /// <summary>
        /// These descriptions repeat the literal strings passed to the attributes; changing one
        /// without the other makes them disagree.
        /// </summary>
        private const string GTypeMemberDependenciesDescription = "Enable property accessor dfir dependency";
        private const string TypeDefinitionSctMemberListDescription = "Enable SCT-based Member List";
        /// <summary>
        /// The constant that toggles whether the GType field accessors and mutators have the static context dependency set properly
        /// </summary>
        public const string GTypeMemberDependencies = FeaturePrefix + "GTypeMemberDependencies";
        /// <summary>
        /// The constant that toggles whether the type definition member list is SCT-based.
        /// </summary>
        public const string TypeDefinitionSctMemberList = FeaturePrefix + "TypeDefinitionSctMemberList";

        /// <summary>
        /// The constant that toggles whether we use RemoveClassFunctionality.
        /// </summary>
        public const string RemoveClassFunctionality = FeaturePrefix + "RemoveClassFunctionality";

        /// <summary>
        /// The constant that toggles whether to skip code representing the fetaure for friends and community GLV users.
        /// </summary>
        public const string FriendsAndCommunityAccessScope = FeaturePrefix + "FriendsAndCommunityAccessScope";

        /// <summary>
        /// The constant that toggles whether to include time stamp improvments
        /// </summary>
        public const string TimeStampImprovements = FeaturePrefix + "TimeStampImprovements";

        /// <summary>
        /// Each cache is built once when the type initializes, so the name it receives must already
        /// be the full prefixed constant.
        /// </summary>
        private static readonly FeatureToggleValueCache _gTypeMemberDependencies = CreateFeatureToggleValueCache(GTypeMemberDependencies);
        private static readonly FeatureToggleValueCache _typeDefinitionSctMemberList = CreateFeatureToggleValueCache(TypeDefinitionSctMemberList);
        private static readonly FeatureToggleValueCache _removeClassFunctionality = CreateFeatureToggleValueCache(RemoveClassFunctionality);
        private static readonly FeatureToggleValueCache _friendsAndCommunityAccessScope = CreateFeatureToggleValueCache(FriendsAndCommunityAccessScope);
        private static readonly FeatureToggleValueCache _timeStampImprovements = CreateFeatureToggleValueCache(TimeStampImprovements);

        /// <summary>
        /// Returns the bool value indicating if the GType member dependencies are enabled/disabled
        /// </summary>
        public static bool AreGTypeMemberDependenciesEnabled => _gTypeMemberDependencies.IsEnabled;

        /// <summary>
        /// Returns the bool value indicating if the SCT-based type definition member list is enabled/disabled.
        /// </summary>
        public static bool IsTypeDefinitionSctMemberListEnabled => _typeDefinitionSctMemberList.IsEnabled;

        /// <summary>
        /// Returns the bool value indicating if RemoveClassFunctionality is enabled/disabled.
        /// </summary>
        public static bool IsRemoveClassFunctionalityEnabled => _removeClassFunctionality.IsEnabled;

        /// <summary>
        /// Returns the bool value indicating if FriendsAndCommunityAccessScope is enabled/disabled.
        /// </summary>
        public static bool IsFriendsAndCommunityAccessScopeEnabled => _friendsAndCommunityAccessScope.IsEnabled;

        /// <summary>
        /// Returns the bool value indicating if TimeStampImprovements is enabled/disabled.
        /// </summary>
        public static bool AreTimeStampImprovementsEnabled => _timeStampImprovements.IsEnabled;

        /// <summary>
        /// Determines if an available feature toggle should be included in suported toggles.
        /// </summary>
        /// <param name="featureName">The feature name of the feature.</param>
        protected override bool IncludeFeatureToggleItem(string featureName)
        {
            // Only this toggle gets a readiness rule of its own; every other name falls through to
            // the base provider's decision.
            if (featureName == GTypeMemberDependencies)
            {
                // The toggle is listed only when the current readiness level admits DataHungry or
                // Obsolete code.
                return CodeReadinessSupport.AllowReadiness(CodeReadiness.DataHungry | CodeReadiness.Obsolete);
            }
            // Unmatched names, including ones from other providers, defer to the base filtering.
            return base.IncludeFeatureToggleItem(featureName); 
        }
    }
}
