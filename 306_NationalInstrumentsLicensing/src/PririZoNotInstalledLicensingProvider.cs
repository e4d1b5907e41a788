/*
 * Shows a "license manager not found" error box, then defers to the restrictive base. Activation
 * therefore still reports failure to the storage and returns false.
 */
using System.Windows;
using LSResources = NationalInstruments.Licensing.Resources.LocalizedStrings;

namespace NationalInstruments.Licensing
{
    internal class PririZoNotInstalledLicensingProvider : RestrictiveLicensingProvider
    {
        public override bool ActivateProductLicenses(LicenseActivationStorage licenseActivationStorage)
        {
            ShowError(LSResources.LicenseManagerNotFound);
            return base.ActivateProductLicenses(licenseActivationStorage);
        }

        private void ShowError(string message)
        {
            MessageBox.Show(message, LSResources.LicenseManagerErrorCaption, MessageBoxButton.OK);
        }
    }
}
