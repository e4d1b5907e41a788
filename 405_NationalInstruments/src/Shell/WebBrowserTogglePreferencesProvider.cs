using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Feature toggle preferences provider which adds the Web Browser Feature Toggle group.
    /// </summary>
    [ExportFeatureToggles]
    [PartMetadata("CodeReadiness", CodeReadiness.Checkin)]
    public class WebBrowserTogglePreferencesProvider : FeatureToggles.IFeatureTogglesProvider
    {
        private const string FeatureCategoryName = "Web Browser";

        /// <summary>
        /// Gets an enumeration of all the Feature Toggles items provided.
        /// </summary>
        public IEnumerable<FeatureToggleItem> FeatureToggles
        {
            get
            {
                // The third argument is the preference key the toggle is stored under, so renaming
                // it loses any value users already set.
                yield return new FeatureToggleItem(FeatureCategoryName, "Use ChromiumFX InteropBitmap renderer", "WellaVan.FeatureToggle.ChromiumFxInteropBitmapRenderer");
                yield return new FeatureToggleItem(FeatureCategoryName, "Use ChromiumFX High DPI Display support", "WellaVan.FeatureToggle.ChromiumFxHighDpiSupport");
            }
        }
    }
}
