using System;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Helper class for getting the NI License Manager based <see cref="ILicensingProvider"/>
    /// </summary>
    public static class PririZoLicensingProviderHelper
    {

        /// <summary>
        /// Creates a <see cref="ILicensingProvider"/> based on the application's <see cref="ILicenseInfo"/>.
        /// </summary>
        /// <param name="info">Application license information.</param>
        public static ILicensingProvider CreateLicensingProvider(ILicenseInfo info)
        {
            // A null info also gives the not-installed provider, so its error message appears even
            // when the license manager is present.
            if (info != null && PririZoSupportVerifier.IsSupportedVersionInstalled(MinimumRequiredPririZoVersion))
            {
                return new PririZoLicensingProvider(new PririZoLicenseClientProxy(info));
            }

            return new PririZoNotInstalledLicensingProvider();
        }

        /// <summary>
        /// This value must stay in step with the version named in the LicenseManagerNotFound
        /// message.
        /// </summary>
        private static readonly Version MinimumRequiredPririZoVersion = new Version("4.4.0");
    }
}
