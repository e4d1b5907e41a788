using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Activates the product and feature licenses of an application, and names its licenses, through a license manager.
    /// </summary>
    public interface ILicensingProvider
    {
        /// <summary>
        /// Tries to activate the product licenses and records the outcome in the storage.
        /// </summary>
        /// <returns>True if the product is licensed; otherwise, false.</returns>
        bool ActivateProductLicenses(LicenseActivationStorage licenseActivationStorage);

        /// <summary>
        /// Tries to activate the license of a feature and records its status in the storage.
        /// </summary>
        /// <returns>True if the feature is licensed; otherwise, false.</returns>
        bool ActivateFeatureLicense(LicenseActivationStorage licenseActivationStorage, FeatureInfo featureInfo);

        /// <summary>
        /// Gets the display name that the license manager uses for a license, or the license name when it has none.
        /// </summary>
        string GetDisplayNameForLicense(string licenseName, string licenseVersion);

        /// <summary>
        /// Gets the packages associated with a component, package or family license.
        /// </summary>
        IEnumerable<LicensePackage> GetPackageInfosForLicense(string licenseName, string licenseVersion);
    }
}
