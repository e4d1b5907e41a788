using NationalInstruments.Licensing;
using NationalInstruments.Shell;

namespace NationalInstruments.Core
{
    // Written new (no part of this generation declares them; the older generation's feature set had them as members):
    // the feature licence queries that 309, 313, 351, 381 and 390 make of the application's feature set. They read the
    // licence activation state that the application's start recorded in its feature set; a feature set that records
    // none refuses every feature.

    /// <summary>
    /// Asks the application's feature set whether a licensed feature may be used.
    /// </summary>
    public static class ApplicationFeatureSetLicenseExtensions
    {
        /// <summary>
        /// Gets the licence status of a feature: what the application's licence checks recorded for it, or
        /// <see cref="LicenseStatus.NotLicensed"/> when they recorded nothing.
        /// </summary>
        /// <param name="featureSet">The application's feature set.</param>
        /// <param name="featureInfo">The feature.</param>
        /// <returns>The feature's licence status.</returns>
        public static LicenseStatus CheckFeatureLicenseStatus(this IApplicationFeatureSet featureSet, FeatureInfo featureInfo)
        {
            LicenseStatus status;
            var storage = (featureSet as ApplicationFeatureSet)?.LicenseActivationStorage;
            if (storage == null || featureInfo == null || !storage.TryGetFeatureStatus(featureInfo.FeatureName, out status))
            {
                return LicenseStatus.NotLicensed;
            }
            return status;
        }

        /// <summary>
        /// Gets the licence status of the application: that of the product licence its start activated (246's featured
        /// content asks whether the product runs for evaluation), or <see cref="LicenseStatus.NotLicensed"/> when the feature
        /// set records none.
        /// </summary>
        /// <param name="featureSet">The application's feature set.</param>
        /// <returns>The application's licence status.</returns>
        public static LicenseStatus CheckApplicationLicenseStatus(this IApplicationFeatureSet featureSet)
        {
            var storage = (featureSet as ApplicationFeatureSet)?.LicenseActivationStorage;
            return storage != null ? storage.CheckApplicationLicenseStatus() : LicenseStatus.NotLicensed;
        }

        /// <summary>
        /// Gets whether a feature is activated: licensed, or granted for evaluation.
        /// </summary>
        /// <param name="featureSet">The application's feature set.</param>
        /// <param name="featureInfo">The feature.</param>
        /// <returns>True if the feature may be used.</returns>
        public static bool IsFeatureActivated(this IApplicationFeatureSet featureSet, FeatureInfo featureInfo)
        {
            return featureSet.CheckFeatureLicenseStatus(featureInfo) != LicenseStatus.NotLicensed;
        }
    }
}
