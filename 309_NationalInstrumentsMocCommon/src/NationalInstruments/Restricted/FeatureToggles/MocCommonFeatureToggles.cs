using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// The feature toggles for the common model of computation.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExposeFeatureToggle(InterfaceDocument, CodeReadiness.UserPreviewSoftwareOpportunistic)]
    [ExposeFeatureToggle(CreatingModesAndOverloads, CodeReadiness.UserPreviewSoftwareOpportunistic)]
    [ExposeFeatureToggle(AdvancedDebuggingFeaturesForVireo,
        "Enable advanced debugging features in webVIs (e.g. stepping).", 
        CodeReadiness.UserPreviewSoftwareOpportunistic, category: WebVIFeatureCategory)]
    [ExposeFeatureToggle(DebuggingInfrastructureOnVireoTarget, 
        DebuggingInfrastructureOnVireoTargetDescription,
        CodeReadiness.UserPreviewSoftware, category: WebVIFeatureCategory)]
    [ExposeFeatureToggle(ProbesOnVireoTarget,
        ProbesOnVireoTargetDescription,
        CodeReadiness.UserPreviewSoftware, DebuggingInfrastructureOnVireoTarget, category: WebVIFeatureCategory)]
    [ExposeFeatureToggle(BreakpointsOnVireoTarget,
        BreakpointsOnVireoTargetDescription,
        DebuggingInfrastructureOnVireoTarget, category: WebVIFeatureCategory)]
    [ExposeFeatureToggle(SplitRunButton, "Enable split run-button to allow multiple run modes.", Category = "Editor")]
    public sealed class MocCommonFeatureToggles : FeatureTogglesProvider<MocCommonFeatureToggles>
    {
        /// <summary>
        /// Every toggle name below is this prefix plus the member name, so renaming a member
        /// changes the toggle identifier.
        /// </summary>
        private const string FeaturePrefix = "NI.MocCommon.FeatureToggles.";

        /// <summary>
        /// The export identifier key.
        /// </summary>
        public const string ExportIdentifierKey = "{5BEB625B-B116-4880-B319-5AA6B089DBDC}";
        /// <summary>
        /// Groups the browser-target toggles together under one category.
        /// </summary>
        private const string WebVIFeatureCategory = "WebVIs";

        /// <summary>
        /// The interface document feature.
        /// </summary>
        public const string InterfaceDocument = FeaturePrefix + nameof(InterfaceDocument);

        /// <summary>
        /// The Creating Modes and Overloads feature.
        /// </summary>
        public const string CreatingModesAndOverloads = FeaturePrefix + nameof(CreatingModesAndOverloads);
        /// <summary>
        /// Referenced elsewhere in this assembly; it is not part of any toggle attribute on this
        /// class.
        /// </summary>
        internal const string CreatingModesAndOverloadsLearnMoreLink = "http://docs.example/documentation/enable-multi-mode-elements-and-overload-groups";

        /// <summary>
        /// The Debugging Infrastructure on Vireo Target feature.
        /// </summary>
        private const string DebuggingInfrastructureOnVireoTargetDescription = "Enable debugging infrastructure on Vireo target";
        /// <inheritdoc />
        public const string DebuggingInfrastructureOnVireoTarget = FeaturePrefix + nameof(DebuggingInfrastructureOnVireoTarget);

        /// <summary>
        /// The Enable Probes feature.
        /// </summary>
        private const string ProbesOnVireoTargetDescription = "Enable probes on Vireo target";
        /// <inheritdoc />
        public const string ProbesOnVireoTarget = FeaturePrefix + nameof(ProbesOnVireoTarget);

        /// <summary>
        /// The Enable Breakpoints feature.
        /// </summary>
        private const string BreakpointsOnVireoTargetDescription = "Enable breakpoints on Vireo target";
        /// <inheritdoc />
        public const string BreakpointsOnVireoTarget = FeaturePrefix + nameof(BreakpointsOnVireoTarget);

        /// <summary>
        /// This description matches the literal text in the class attribute, which repeats it
        /// instead of using this constant; keep the two in step.
        /// </summary>
        private const string AdvancedDebuggingFeaturesForVireoDescription = "Enable advanced debugging features in webVIs (e.g. stepping).";
        /// <summary>
        /// Its attribute gives this toggle UserPreviewSoftwareOpportunistic readiness, while the
        /// other browser-target debugging toggles use UserPreviewSoftware.
        /// </summary>
        public const string AdvancedDebuggingFeaturesForVireo = FeaturePrefix + nameof(AdvancedDebuggingFeaturesForVireo);

        /// <summary>
        /// Each cache is created once with the class's static fields; the Is...Enabled properties
        /// read that cache rather than resolving the toggle by name.
        /// </summary>
        /// <summary>The split run button (more than one run mode under the run button).</summary>
        public const string SplitRunButton = FeaturePrefix + nameof(SplitRunButton);

        private static readonly FeatureToggleValueCache _splitRunButton = CreateFeatureToggleValueCache(SplitRunButton);

        /// <summary>Gets whether the run button is a split button offering more than one run mode.</summary>
        public static bool IsSplitRunButtonEnabled => _splitRunButton.IsEnabled;

        private static readonly FeatureToggleValueCache _interfaceDocument = CreateFeatureToggleValueCache(InterfaceDocument);
        /// <summary>
        /// Indicates whether the Interface Document feature is enabled.
        /// </summary>
        public static bool IsInterfaceDocumentEnabled => _interfaceDocument.IsEnabled;

        private static readonly FeatureToggleValueCache _creatingModesAndOverloads = CreateFeatureToggleValueCache(CreatingModesAndOverloads);
        /// <summary>
        /// Indicates whether the Creating Modes and Overloads feature is enabled.
        /// </summary>
        public static bool IsCreatingModesAndOverloadsEnabled => _creatingModesAndOverloads.IsEnabled;

        private static readonly FeatureToggleValueCache _debuggingInfrastructureOnVireoTarget = CreateFeatureToggleValueCache(DebuggingInfrastructureOnVireoTarget);
        /// <summary>
        /// Indicates whether the Debugging Infrastructure feature is enabled.
        /// </summary>
        public static bool IsDebuggingInfrastructureOnVireoTargetEnabled => _debuggingInfrastructureOnVireoTarget.IsEnabled;

        /// <summary>
        /// Probes and breakpoints name DebuggingInfrastructureOnVireoTarget as their parent in the
        /// class attributes, so they hang off that toggle.
        /// </summary>
        private static readonly FeatureToggleValueCache _probesOnVireoTarget = CreateFeatureToggleValueCache(ProbesOnVireoTarget);
        /// <summary>
        /// Indicates whether the Probes feature is enabled.
        /// </summary>
        public static bool IsProbesOnVireoTargetEnabled => _probesOnVireoTarget.IsEnabled;

        private static readonly FeatureToggleValueCache _breakpointsOnVireoTarget = CreateFeatureToggleValueCache(BreakpointsOnVireoTarget);
        /// <summary>
        /// Indicates whether the Breakpoints feature is enabled.
        /// </summary>
        public static bool IsBreakpointsOnVireoTargetEnabled => _breakpointsOnVireoTarget.IsEnabled;

        /// <summary>
        /// The identifier passed here must stay the same constant used in the class attribute, or
        /// the cache and the exposed toggle refer to different names.
        /// </summary>
        private static readonly FeatureToggleValueCache _isAdvancedDebuggingFeaturesForVireo = CreateFeatureToggleValueCache(AdvancedDebuggingFeaturesForVireo);
        /// <summary>
        /// Indicates whether the Advanced Debugging Features feature is enabled.
        /// </summary>
        public static bool IsAdvancedDebuggingFeaturesForVireoEnabled => _isAdvancedDebuggingFeaturesForVireo.IsEnabled;
    }
}
