using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Exposed feature toggles for the HtmlVI.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle("WebVIs", "Allow the use of WebVIs on a native (PC) target", WebVIsOnNativeTarget)]
    [ExposeFeatureToggle(AutoInjectJSLibraryDependencies, CodeReadiness.Retired)]
    [ExposeFeatureToggle(HtmlSourceDialog, CodeReadiness.Retired)]
    public sealed class HtmlVIFeatureToggles : FeatureTogglesProvider<HtmlVIFeatureToggles>
    {
        /// <summary>
        /// Every toggle name below is built from this prefix, so WebVIsOnNativeTarget resolves to
        /// "HtmlVI.FeatureToggle.WebVIsOnNativeTarget". Changing the prefix renames all three
        /// toggles at once.
        /// </summary>
        private const string FeaturePrefix = "HtmlVI.FeatureToggle.";

        /// <summary>
        /// Name of Feature toggle controlling whether WebVIs can be deployed onto native targets.
        /// </summary>
        public const string WebVIsOnNativeTarget = FeaturePrefix + "WebVIsOnNativeTarget";
        /// <summary>
        /// Created once when the type initializes; the Is...Enabled property below reads through
        /// it.
        /// </summary>
        private static readonly FeatureToggleValueCache _webVIsOnNativeTarget = CreateFeatureToggleValueCache(WebVIsOnNativeTarget);
        /// <summary>
        /// Checks whether the feature toggle indicating whether the user is allowed to deploy WebVIs to native targets is enabled.
        /// </summary>
        public static bool IsWebVIsOnNativeTargetEnabled => _webVIsOnNativeTarget.IsEnabled;

        /// <summary>
        /// Name of Feature toggle controlling whether we auto inject automatically JS library dependencies.
        /// </summary>
        public const string AutoInjectJSLibraryDependencies = FeaturePrefix + "AutoInjectJSLibraryDependencies";
        /// <summary>
        /// This toggle and HtmlSourceDialog are exposed as Retired in the class attributes, yet
        /// their caches and properties are still created and readable here.
        /// </summary>
        private static readonly FeatureToggleValueCache _autoInjectDependencies = CreateFeatureToggleValueCache(AutoInjectJSLibraryDependencies);
        /// <summary>
        /// Checks whether the feature toggle controlling auto inject of library dependencies.
        /// </summary>
        public static bool IsAutoInjectDependenciesEnabled => _autoInjectDependencies.IsEnabled;

        /// <summary>
        /// Name of Feature toggle controlling if the edit HTML source dialog is enabled.
        /// </summary>
        public const string HtmlSourceDialog = FeaturePrefix + "HtmlSourceDialog";
        private static readonly FeatureToggleValueCache _htmlSourceDialog = CreateFeatureToggleValueCache(HtmlSourceDialog);
        /// <summary>
        /// Checks whether the feature toggle indicating whether the ability to edit HTML source is enabled.
        /// </summary>
        public static bool IsHtmlSourceDialogEnabled => _htmlSourceDialog.IsEnabled;
    }
}
