/*
 * Sends licensing usage data to CoreEventSource at most once per instance. The first Log call sets
 * a flag. If the storage reports any activated feature names, it logs one record per feature and
 * then the license type, serial number and entitlement ID, each under its own key and identifier
 * pair. A null storage, an empty feature list or any later call logs nothing more.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Licensing;

namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Logs the activated licensed features and details of the license once.
    /// </summary>
    internal sealed class FeatureNameUsageLogger
    {
        internal const string LicensedFeaturesKey = "NG_LICENSED_FEATURE";
        internal const string LicenseTypeKey = "NG_LICENSE_TYPE";
        internal const string SerialNumberKey = "NG_SERIAL_NUMBER";
        internal const string EntitlementIdKey = "NG_ENTITLEMENT_ID";
        private const string LicensedFeaturesIdentifier = "]NVXJO]ZOSMOP[_aL";
        private const string LicenseTypeIdentifier = "]NVXJO]ZOc`ZT";
        private const string SerialNumberIdentifier = "]N]TYSPSXdTLTY";
        private const string EntitlementIdIdentifier = "]NO][ScSO\\LXcPN";

        private bool _alreadyLogged;

        /// <summary>
        /// Logs the activated features of the given license storage, if not logged before.
        /// </summary>
        /// <param name="licenseActivationStorage">The license activation storage.</param>
        public void Log(LicenseActivationStorage licenseActivationStorage)
        {
            if (_alreadyLogged)
            {
                return;
            }
            // The flag is set before the feature check, so a first call with null storage or no
            // features still uses up the single chance. A later call that does have features then
            // logs nothing.
            _alreadyLogged = true;

            // A null storage is treated as having no features, so the helpers below, which
            // dereference the storage without checks, are only reached with a non-null one.
            IEnumerable<string> featureNames = licenseActivationStorage?.ActivatedFeatureNames ?? Enumerable.Empty<string>();
            if (!featureNames.Any())
            {
                return;
            }

            // Select is lazy: each name becomes a one-entry dictionary keyed "Name" only when the
            // sequence is enumerated.
            var features = featureNames.Select(name => new Dictionary<string, string> { { "Name", name } });
            CoreEventSource.Log.LogUsage(LicensedFeaturesKey, features, LicensedFeaturesIdentifier);
            LogLicenseType(licenseActivationStorage);
            LogSerialNumber(licenseActivationStorage);
            LogEntitlementId(licenseActivationStorage);
        }

        private static void LogLicenseType(LicenseActivationStorage licenseActivationStorage)
        {
            string licenseType;
            // Demo wins: a demo license that also has an expiration date is still reported as
            // DEMO. A non-demo license with an expiration date is SUBSCRIPTION, and one without is
            // PERMANENT.
            if (licenseActivationStorage.IsDemo)
            {
                licenseType = "DEMO";
            }
            else if (licenseActivationStorage.ProductLicenseExpirationDate.HasValue)
            {
                licenseType = "SUBSCRIPTION";
            }
            else
            {
                licenseType = "PERMANENT";
            }
            CoreEventSource.Log.LogUsage(LicenseTypeKey, licenseType, LicenseTypeIdentifier);
        }

        private static void LogSerialNumber(LicenseActivationStorage licenseActivationStorage)
        {
            // Null, empty or whitespace-only serial numbers are skipped rather than logged.
            if (!string.IsNullOrWhiteSpace(licenseActivationStorage.SerialNumber))
            {
                CoreEventSource.Log.LogUsage(SerialNumberKey, licenseActivationStorage.SerialNumber, SerialNumberIdentifier);
            }
        }

        private static void LogEntitlementId(LicenseActivationStorage licenseActivationStorage)
        {
            // As with the serial number, blank entitlement IDs produce no record.
            if (!string.IsNullOrWhiteSpace(licenseActivationStorage.EntitlementId))
            {
                CoreEventSource.Log.LogUsage(EntitlementIdKey, licenseActivationStorage.EntitlementId, EntitlementIdIdentifier);
            }
        }
    }
}
