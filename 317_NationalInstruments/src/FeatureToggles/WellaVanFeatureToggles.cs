/*
 * Defines two ChromiumFX web browser feature toggles and exposes them, each with a category and
 * description, through class attributes. Each key is the shared prefix joined to a toggle name. A
 * static field holds the object returned by CreateFeatureToggleValueCache for that key, and a
 * static property returns its IsEnabled. One readiness check decides whether toggle items are
 * included.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles
{
    [ExportFeatureToggles]
    [ExposeFeatureToggle("Web Browser", ChromiumFxInteropBitmapRendererDescription, ChromiumFxInteropBitmapRenderer)]
    [ExposeFeatureToggle("Web Browser", ChromiumFxEnableGpuDescription, ChromiumFxEnableGpu)]
    public sealed class WellaVanFeatureToggles : FeatureTogglesProvider<WellaVanFeatureToggles>
    {
        private const string WebBrowserCategory = "Web Browser";
        /// <summary>
        /// Every toggle key starts with this prefix, so the full key for the GPU toggle is
        /// "WellaVan.FeatureToggle.ChromiumFxEnableGpu".
        /// </summary>
        private const string FeaturePrefix = "WellaVan.FeatureToggle.";
        private const string ChromiumFxInteropBitmapRendererDescription = "Use ChromiumFX InteropBitmap renderer";
        private const string ChromiumFxEnableGpuDescription = "Enable ChromiumFX GPU support";
        /// <summary>
        /// These keys are constants, so the class attributes can use them, and callers can use them
        /// to refer to a toggle by key.
        /// </summary>
        public const string ChromiumFxInteropBitmapRenderer = FeaturePrefix + "ChromiumFxInteropBitmapRenderer";
        public const string ChromiumFxEnableGpu = FeaturePrefix + "ChromiumFxEnableGpu";

        /// <summary>
        /// The field is set when the type initializes, before either property can be read.
        /// </summary>
        private static readonly FeatureToggleValueCache _chromiumFxInteropBitmapRenderer = CreateFeatureToggleValueCache(ChromiumFxInteropBitmapRenderer);

        /// <summary>
        /// Gets whether the ChromiumFX InteropBitmap renderer is enabled.
        /// </summary>
        public static bool IsChromiumFxInteropBitmapRendererEnabled
        {
            get
            {
                return _chromiumFxInteropBitmapRenderer.IsEnabled;
            }
        }

        private static readonly FeatureToggleValueCache _chromiumFxEnableGpu = CreateFeatureToggleValueCache(ChromiumFxEnableGpu);

        /// <summary>
        /// Gets whether GPU support in ChromiumFX is enabled.
        /// </summary>
        public static bool IsChromiumFxEnableGpuEnabled
        {
            get
            {
                return _chromiumFxEnableGpu.IsEnabled;
            }
        }

        /// <summary>
        /// The featureName argument is never read, so both toggle items are included or excluded
        /// together, based only on Production readiness.
        /// </summary>
        protected override bool IncludeFeatureToggleItem(string featureName)
        {
            return CodeReadinessSupport.AllowReadiness(CodeReadiness.Production);
        }
    }
}
