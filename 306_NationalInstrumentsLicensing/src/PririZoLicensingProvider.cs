using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LSResources = NationalInstruments.Licensing.Resources.LocalizedStrings;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Implementation that utilizes NI License Manager APIs.
    /// </summary>
    public sealed class PririZoLicensingProvider : ILicensingProvider
    {
        /// <summary>
        /// Gets the license client proxy.
        /// </summary>
        internal PririZoLicenseClientProxy LicenseClientProxy { get; }

        /// <summary>
        /// Internal so instances come from the provider helper, which builds one only when license
        /// information exists and a supported license manager is installed.
        /// </summary>
        internal PririZoLicensingProvider(PririZoLicenseClientProxy licenseClientProxy)
        {
            // The proxy is also read by the interactive configuration manager, so both share one
            // client and one set of checkout requests.
            LicenseClientProxy = licenseClientProxy;
        }

        /// <summary>
        /// Tries to activate licenses
        /// </summary>
        /// <returns>
        /// True if the product is licensed, false otherwise
        /// </returns>
        public bool ActivateProductLicenses(LicenseActivationStorage licenseActivationStorage)
        {
            bool productLicensed = false;
            // Both the core component and the core package license must be present; without them
            // activation cannot build its checkout requests, so the user gets a message instead.
            if (!LicenseClientProxy.IsLicenseInformationAvailable())
            {
                ShowError(LSResources.LicenseInformationNotFound);
            }
            else
            {
                productLicensed = LicenseClientProxy.ActivateProduct(licenseActivationStorage);
            }

            // False both when information is missing and when activation fails; callers cannot
            // tell the two apart from this value.
            return productLicensed;
        }

        /// <summary>
        /// Tries to activate a feature licenses.
        /// </summary>
        /// <param name="licenseActivationStorage">
        /// Object that provides interfaces for informing license provider (e.g. NI License Manager) that a product license has been activated.
        /// </param>
        /// <param name="featureInfo">
        /// A <see cref="FeatureInfo"/>representing the feature for which we are requesting a license.
        /// </param>
        /// <returns>
        /// True if the feature is licensed, false otherwise
        /// </returns>
        public bool ActivateFeatureLicense(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            // Feature activation skips the license-information check that product activation
            // makes.
            return LicenseClientProxy.ActivateFeature(licenseActivationStorage, featureInfo);
        }

        /// <summary>
        /// Gets the names for all packages associated with a given component/package/family license name
        /// </summary>
        /// <param name="licenseName">Name of component (family name or package name may also be used)</param>
        /// <param name="licenseVersion">Version of component (offset loader version, or aggregate version)</param>
        public IEnumerable<LicensePackage> GetPackageInfosForLicense(string licenseName, string licenseVersion)
        {
            return LicenseClientProxy.GetPackageInfosForComponent(licenseName, licenseVersion);
        }

        /// <summary>
        /// Gets the display name of the first package associated with a license, or the license name when there is none.
        /// </summary>
        public string GetDisplayNameForLicense(string licenseName, string licenseVersion)
        {
            return GetPackageInfosForLicense(licenseName, licenseVersion).FirstOrDefault()?.DisplayName ?? licenseName;
        }

        /// <summary>
        /// Checks whether license exists for the product
        /// </summary>
        /// <returns>
        /// True if the there is a license, false otherwise
        /// </returns>
        public bool IsProductLicensed()
        {
            // Returns false for a blocked guest without contacting the license manager.
            return LicenseClientProxy.IsProductLicensed();
        }

        /// <summary>
        /// Blocks the calling thread until the user closes the box, so it must run where WPF
        /// message boxes are allowed.
        /// </summary>
        private void ShowError(string errorMessage)
        {
            MessageBox.Show(errorMessage, LSResources.LicenseManagerErrorCaption, MessageBoxButton.OK);
        }
    }
}
