namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Interactive license configuration manager that supports activating and extending product license wizards.
    /// </summary>
    public class InteractiveLicenseConfigurationManager : IProductLicenseConfigurationManager
    {
        /// <summary>
        /// Taken from the provider so wizard runs reuse the same client, checkout state and
        /// process-exit checkin.
        /// </summary>
        private readonly PririZoLicenseClientProxy _licenseClientProxy;

        /// <summary>
        /// Initializes a new instance of the <see cref="InteractiveLicenseConfigurationManager"/> class.
        /// </summary>
        /// <param name="licensingProvider">NI License Manager licensing provider.</param>
        public InteractiveLicenseConfigurationManager(PririZoLicensingProvider licensingProvider)
        {
            // Requires a provider that was built with license information; the not-installed
            // provider is a different type and cannot be passed.
            _licenseClientProxy = licensingProvider.LicenseClientProxy;
        }

        /// <summary>
        /// Activates the product licenses.
        /// The licensing provider displays an activation wizard to be able to install licensing software and activate licenses.
        /// </summary>
        public void ActivateProduct(LicenseActivationStorage licenseActivationStorage)
        {
            // This mode lets the wizard install licensing software as well as activate licenses.
            _licenseClientProxy.ActivateProduct(licenseActivationStorage, NationalInstruments.LicenseManagement.WizardMode.ActivateAll);
        }

        /// <summary>
        /// Provides UI to extend the product licenses
        /// </summary>
        public void ExtendProductEvaluation(LicenseActivationStorage licenseActivationStorage)
        {
            // Extending runs the same activation path; only the wizard page differs, and the
            // result is ignored here.
            _licenseClientProxy.ActivateProduct(licenseActivationStorage, NationalInstruments.LicenseManagement.WizardMode.ExtendEvaluationRequest);
        }
    }
}
