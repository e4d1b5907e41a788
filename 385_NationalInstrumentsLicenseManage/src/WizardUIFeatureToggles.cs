using NationalInstruments.LicenseManagement.EngineInterface;

namespace NationalInstruments.LicenseManagement.UI
{
    /// <summary>
    /// A collection of toggles to manage activating/deactivating new or experimental features within the license activation wizard UI.
    /// </summary>
    public static class WizardUIFeatureToggles
    {
        /// <summary>
        /// The toggle reads its stored preference under this tag, so renaming it disconnects
        /// existing saved settings for the permission request feature.
        /// </summary>
        private const string _wizardPermissionRequestsPreferenceTag = "WizardPermissionRequest";
        /// <summary>
        /// Setting this to ACTIVATED enables a hidden UI feature that allows users to request activation for a license.
        /// </summary>
        public static FeatureToggle WizardPermissionRequest { get; } = new FeatureToggle(_wizardPermissionRequestsPreferenceTag, FeatureToggle.Status.OnNew);
    }
}
