using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Licensing;

namespace NationalInstruments.FeatureToggles
{
    /// <summary>
    /// Helpers for gll feature toggles.
    /// </summary>
    public static class GllFeatureToggleHelpers
    {
        /// <summary>
        /// Check if GLLs or early access license are enabled
        /// </summary>
        /// <param name="host">The host to check the state against</param>
        public static bool AreGllsOrEarlyAccessLicenseEnabled(this ICompositionHost host)
            => ComponentEditorFeatureToggles.AreGllsEnabled || LicenseCheckerHelpers.IsEarlyAccessLicenseActivated(host);
    }
}
