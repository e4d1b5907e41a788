using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.FeatureToggles
{
    // Written new (no part declares it): the compare engine's feature toggles that its code reads — the file selection
    // lobby's newer layout and the report of a project comparison — in the form of the other parts' toggle providers.

    /// <summary>
    /// Provider for the compare engine's feature toggles.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(NewLobbyLayout, CodeReadiness.Release)]
    [ExposeFeatureToggle(ProjectCompareReport, CodeReadiness.Release)]
    public sealed class CompareEngineFeatureToggles : FeatureTogglesProvider<CompareEngineFeatureToggles>
    {
        private const string FeaturePrefix = "CompareEngine.FeatureToggle.";

        /// <summary>The file selection lobby's newer layout.</summary>
        public const string NewLobbyLayout = FeaturePrefix + nameof(NewLobbyLayout);

        /// <summary>The report of a project comparison.</summary>
        public const string ProjectCompareReport = FeaturePrefix + nameof(ProjectCompareReport);

        private static readonly FeatureToggleValueCache _newLobbyLayout = CreateFeatureToggleValueCache(NewLobbyLayout);
        private static readonly FeatureToggleValueCache _projectCompareReport = CreateFeatureToggleValueCache(ProjectCompareReport);

        /// <summary>
        /// Creates a <see cref="CompareEngineFeatureToggles"/> instance. It is created by MEF.
        /// </summary>
        public CompareEngineFeatureToggles()
        {
        }

        /// <summary>Gets whether the file selection lobby's newer layout is enabled.</summary>
        public static bool IsNewLobbyLayoutEnabled => _newLobbyLayout.IsEnabled;

        /// <summary>Gets whether a project comparison offers its report.</summary>
        public static bool IsProjectCompareReportEnabled => _projectCompareReport.IsEnabled;
    }
}
