/*
 * Licensing provider that grants nothing: product and feature activation both return false.
 * Package lookups echo the license name back as package and display name.
 */
using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.Licensing
{
    internal class RestrictiveLicensingProvider : ILicensingProvider
    {
        /// <summary>
        /// Virtual, so subclasses can add behavior, such as an error box, before the failure
        /// report.
        /// </summary>
        public virtual bool ActivateProductLicenses(LicenseActivationStorage licenseActivationStorage)
        {
            licenseActivationStorage.OnFailedProductActivation();
            return false;
        }

        public bool ActivateFeatureLicense(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo)
        {
            return false;
        }

        public IEnumerable<LicensePackage> GetPackageInfosForLicense(string licenseName, string licenseVersion)
        {
            return new[] { new LicensePackage(licenseName, licenseName) };
        }

        public string GetDisplayNameForLicense(string licenseName, string licenseVersion)
        {
            return licenseName;
        }
    }
}
