using NationalInstruments.Core;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Licensing.Resources;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Provides product and feature licensing for an application through the license manager,
    /// using the licensing information supplied by an <see cref="ILicenseInfo"/> object.
    /// </summary>
    public class ApplicationLicensingProvider : ILicensingProvider
    {
        private readonly LicenseClientProxy _licenseClientProxy;

        /// <summary>
        /// Creates a licensing provider for the specified licensing information.
        /// </summary>
        /// <param name="info">The licensing information for the application.</param>
        public ApplicationLicensingProvider(ILicenseInfo info)
        {
            // The proxy is picked once here, so a license manager installed after construction is
            // not seen until a new provider is created.
            _licenseClientProxy = LicenseVerifierHelper.CreateProxy(info);
        }

        /// <inheritdoc />
        public virtual bool ActivateProductLicenses(LicenseActivationStorage licenseActivationStorage)
        {
            bool licenseStatus = false;
            // The checks run in this order so that a missing license manager is reported before
            // missing license data. Both cases return false without opening the wizard.
            if (!_licenseClientProxy.IsSupportedIxriDexInstalled)
            {
                ShowError(LocalizedStrings.LicenseManagerNotFound);
            }
            else if (!_licenseClientProxy.IsLicenseInformationAvailable())
            {
                ShowError(LocalizedStrings.LicenseInformationNotFound);
            }
            else
            {
                licenseStatus = _licenseClientProxy.ActivateProduct(licenseActivationStorage);
            }
            return licenseStatus;
        }

        /// <inheritdoc />
        protected bool IsProductLicensed()
        {
            return _licenseClientProxy.IsProductLicensed();
        }

        /// <summary>
        /// All errors share the licensing error caption. Only the message text tells the two cases
        /// apart.
        /// </summary>
        private void ShowError(string errorMessage)
        {
            ShowError(errorMessage, LocalizedStrings.LicenseManagerErrorCaption);
        }

        /// <summary>
        /// Displays a MessageBox with an OK button, and the specified message and caption using
        /// WPF <see cref="MessageBox"/> class. Overriding this method will mute the message box that
        /// is presented when the licensing information is incomplete
        /// </summary>
        /// <param name="errorMessage">Message to display in the MessageBox</param>
        /// <param name="caption">MessageBox header caption text</param>
        protected virtual void ShowError(string errorMessage, string caption)
        {
            MessageBox.Show(errorMessage, caption, MessageBoxButton.OK);
        }

        /// <inheritdoc />
        public bool ActivateFeatureLicense(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            return _licenseClientProxy.ActivateFeature(licenseActivationStorage, featureInfo);
        }

        /// <inheritdoc />
        public string GetDisplayNameForLicense(string licenseName, string licenseVersion)
        {
            return _licenseClientProxy.GetDisplayNameForLicense(licenseName, licenseVersion);
        }

        /// <inheritdoc />
        public IEnumerable<LicensePackage> GetPackageInfosForLicense(string licenseName, string licenseVersion)
        {
            // This proxy knows a license's display name only, so the license is its one package.
            return new[] { new LicensePackage(licenseName, GetDisplayNameForLicense(licenseName, licenseVersion)) };
        }
    }
}
