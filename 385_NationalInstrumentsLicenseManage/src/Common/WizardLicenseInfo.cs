using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.Engine.Common;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// A subclass of LicenseInfo for storing additional WizardLicenseInfo
    /// </summary>
    internal sealed class WizardLicenseInfo : LicenseInfo, IWizardLicenseInfo
    {
        public WizardLicenseInfo(LicenseInfo licenseInfo) : this(licenseInfo, false)
        {
        }

        /// <summary>
        /// Copies the given LicenseInfo through the base constructor, then builds the activation
        /// requests from this copy.
        /// </summary>
        public WizardLicenseInfo(LicenseInfo licenseInfo, bool isCoreLicense) : base(licenseInfo)
        {
            // Runs before IsCoreLicense is assigned, so any Create method that reads it sees false
            // here.
            SetupActivationRequests(this);
            IsCoreLicense = isCoreLicense;
        }

        /// <summary>
        /// True if this information represents a LabVIEW Core License
        /// </summary>
        public bool IsCoreLicense { get; }

        /// <summary>
        /// A PackageActivationRequest that can be sent for package activation (trial) for this license.
        /// </summary>
        public PackageActivationRequest? PackageActivationRequest { get; set; }

        /// <summary>
        /// A PackageActivationRequest that can be sent for evaluation extension for this license.
        /// </summary>
        public PackageActivationRequest? EvaluationExtensionRequest { get; set; }

        /// <summary>
        /// A PackageActivationRequest that can be sent for entitlement update for this license.
        /// </summary>
        public PackageActivationRequest? EntitlementUpdateRequest { get; set; }

        /// <summary>
        /// A PackageActivationResultStatus that contains the result of the Package Activation Request
        /// </summary>
        public PackageActivationResultStatus? PackageActivationResultStatus { get; set; }

        /// <summary>
        /// Sets up the Activation requests PackageActivationRequest, EvaluationExtensionRequest,
        /// and EntitlementUpdateRequest for IWizardLicenseInfo.
        /// Intended use for sort* ascending/descending this method must be called again
        /// since the indexes in license info are stale
        /// </summary>
        /// <param name="wizardLicenseInfo"></param>
        internal static void SetupActivationRequests(IWizardLicenseInfo wizardLicenseInfo)
        {
            // Each call replaces both requests with fresh ones, so calling again after the license
            // list is re-sorted picks up current indexes.
            wizardLicenseInfo.PackageActivationRequest = wizardLicenseInfo.CreatePackageActivationRequest();
            wizardLicenseInfo.EvaluationExtensionRequest = wizardLicenseInfo.CreateEvaluationExtensionRequest();
            
            // For a non-entitlement license, EntitlementUpdateRequest is left as it was: null
            // after construction, or whatever an earlier call set.
            if (wizardLicenseInfo.IsEntitlement)
            {
                wizardLicenseInfo.EntitlementUpdateRequest = wizardLicenseInfo.CreateEntitlementUpdateRequest();
            }
        }
    }
}
