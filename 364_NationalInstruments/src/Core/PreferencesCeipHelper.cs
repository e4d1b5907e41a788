/*
 * Reports to usage logging which user-visible feature toggles are enabled, passing them under one
 * key through the core event source.
 */
using NationalInstruments.FeatureToggles;
using System.Linq;

namespace NationalInstruments.Core
{
    public static class PreferencesCeipHelper
    {
        internal const string PreviewFeaturesEnabledKey = "NG_PREVIEW_FEATURES_ENABLED";
        public static void LogEnabledPreviewFeatures()
        {
            // This query is deferred, so each feature's enabled state is read when it is
            // enumerated, not here.
            var previewFeaturesConfigured = FeatureToggleSupport.AllUserVisibleFeatures
                .Where(FeatureToggleSupport.IsFeatureEnabled);

            CoreEventSource.Log.LogUsage(PreviewFeaturesEnabledKey, previewFeaturesConfigured, "]NZaL`XLaULKc\\\\TZO]HL[LN");
        }
    }
}
