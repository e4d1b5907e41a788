/*
 * Replaces the real client when no supported license manager can be used: every check and
 * activation returns false, and display names echo the license name.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Licensing
{
    internal sealed class NoOpLicenseClientProxy : LicenseClientProxy
    {
        public NoOpLicenseClientProxy(ILicenseInfo licenseInformation, bool isSupportedIxriDexInstalled) : base(licenseInformation)
        {
            // With IsLicenseInformationAvailable always false, ApplicationLicensingProvider shows
            // manager-not-found when this flag is false and information-not-found when it is true.
            IsSupportedIxriDexInstalled = isSupportedIxriDexInstalled;
        }

        public override bool IsSupportedIxriDexInstalled { get; }

        public override bool IsProductLicensed()
        {
            return false;
        }

        public override bool IsLicenseInformationAvailable()
        {
            return false;
        }

        /// <summary>
        /// Returns false without calling OnFailedProductActivation on the storage.
        /// </summary>
        public override bool ActivateProduct(LicenseActivationStorage licenseActivationStorage)
        {
            return false;
        }

        public override bool ActivateFeature(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            return false;
        }

        public override string GetDisplayNameForLicense(string licenseName, string licenseVersion)
        {
            return licenseName;
        }
    }
}
