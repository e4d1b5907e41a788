using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    ///<summary>WellaVan specific feature toggles.</summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(WebBrowserCategory, ChromiumFxInteropBitmapRendererDescription, ChromiumFxInteropBitmapRenderer)]
    [ExposeFeatureToggle(WebBrowserCategory, ChromiumFxEnableGpuDescription, ChromiumFxEnableGpu)]
    public sealed class WellaVanFeatureToggles : FeatureTogglesProvider<WellaVanFeatureToggles>
    {
        /// <summary>
        /// Category under which both toggles appear in the settings.
        /// </summary>
        private const string WebBrowserCategory = "Web Browser";
        /// <summary>
        /// Prefix shared by both toggle names; changing it renames the stored settings keys.
        /// </summary>
        private const string FeaturePrefix = @"WellaVan.FeatureToggle.";
        private const string ChromiumFxInteropBitmapRendererDescription = "Use ChromiumFX InteropBitmap renderer";
        private const string ChromiumFxEnableGpuDescription = "Enable ChromiumFX GPU support";

        ///<summary>Indicates whether WellaVan will use the ChromiumFxInteropBitmapRenderHandler.</summary>
        public const string ChromiumFxInteropBitmapRenderer = FeaturePrefix + @"ChromiumFxInteropBitmapRenderer";

        ///<summary>Indicates whether WellaVan will enable GPU support in ChromiumFX.</summary>
        public const string ChromiumFxEnableGpu = FeaturePrefix + @"ChromiumFxEnableGpu";

        /// <summary>
        /// Caches are created once, when the class is first used.
        /// </summary>
        private static readonly FeatureToggleValueCache _chromiumFxInteropBitmapRenderer = CreateFeatureToggleValueCache(ChromiumFxInteropBitmapRenderer);

        /// <summary>
        /// GPU toggle cache. How it is read is not part of the code here.
        /// </summary>
        private static readonly FeatureToggleValueCache _chromiumFxEnableGpu = CreateFeatureToggleValueCache(ChromiumFxEnableGpu);

        /// <summary>
        /// True if the WellaVan ChromiumFX InteropBitmap renderer feature toggle is enabled; otherwise false.
        /// </summary>
        public static bool IsChromiumFxInteropBitmapRendererEnabled => _chromiumFxInteropBitmapRenderer.IsEnabled;

        /// <summary>
        /// True if the WellaVan ChromiumFX GPU support feature toggle is enabled; otherwise false.
        /// </summary>
        public static bool IsChromiumFxEnableGpuEnabled => _chromiumFxEnableGpu.IsEnabled;

        ///<inheritdoc />
        protected override bool IncludeFeatureToggleItem(string featureName) => CodeReadinessSupport.AllowReadiness(CodeReadiness.PreRelease);
    }
}
