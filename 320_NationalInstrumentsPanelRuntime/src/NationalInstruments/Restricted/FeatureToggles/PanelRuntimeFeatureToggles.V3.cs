/*
 * Declares two panel runtime feature toggles and exposes each as a static bool. Each toggle name
 * gets a value cache built once during static initialization, and the public properties read
 * IsEnabled from that cache. The graph image toggle is exposed with a category and description;
 * the resize toggle is exposed with only its readiness level.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    [ExportFeatureToggles]
    [ExposeFeatureToggle(FrontPanelResizePrototype, CodeReadiness.StagedRelease)]
    [ExposeFeatureToggle(ControlsCategory, DownloadGraphImageApiDescription, DownloadGraphImageApi, CodeReadiness.StagedRelease)]
    public sealed class PanelRuntimeFeatureToggles : FeatureTogglesProvider<PanelRuntimeFeatureToggles>
    {
        /// <summary>
        /// Both public toggle names start with this prefix, so one full key is
        /// "PanelRuntime.FeatureToggle.DownloadGraphImageApi".
        /// </summary>
        private const string FeaturePrefix = "PanelRuntime.FeatureToggle.";
        private const string ControlsCategory = "Controls and Control APIs";
        private const string DownloadGraphImageApiDescription = "Show the Download Graph Image API";
        public const string FrontPanelResizePrototype = FeaturePrefix + "FrontPanelResizePrototype";
        public const string DownloadGraphImageApi = FeaturePrefix + "DownloadGraphImageApi";

        private static readonly FeatureToggleValueCache _frontPanelResizePrototype = CreateFeatureToggleValueCache(FrontPanelResizePrototype);

        private static readonly FeatureToggleValueCache _downloadGraphImageApi = CreateFeatureToggleValueCache(DownloadGraphImageApi);

        /// <summary>
        /// Callers check toggles through these properties rather than querying by name string.
        /// </summary>
        public static bool IsFrontPanelResizePrototypeEnabled => _frontPanelResizePrototype.IsEnabled;

        public static bool IsDownloadGraphImageApiEnabled => _downloadGraphImageApi.IsEnabled;
    }
}
