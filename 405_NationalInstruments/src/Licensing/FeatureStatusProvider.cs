using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.Licensing
{
    // Written new (declared in no part): the licence status of an application's licensed exports, which its feature set
    // creates (329's communications product: CreateLicenseStatusProvider) and the feature set's export filter asks
    // (ApplicationFeatureSet.FilterExport). It reads only what the application's start recorded in the activation
    // storage: where the licence manager refused or is missing, every licensed export is refused.

    /// <summary>Gives the licence status of an application's exports.</summary>
    public interface IFeatureStatusProvider
    {
        /// <summary>Gets the licence status of an export.</summary>
        /// <param name="exportIdentifier">The export's identifier.</param>
        /// <returns>The status; <see cref="LicenseStatus.Licensed"/> for an export that needs no licence.</returns>
        LicenseStatus GetFeatureStatus(string exportIdentifier);
    }

    /// <summary>
    /// The licence status of the exports that need the application's product licence: that licence's status as the
    /// start activated it (<see cref="LicenseActivationStorageExtensions.CheckApplicationLicenseStatus"/>); the exports
    /// that need a full licence are refused while the product runs for evaluation.
    /// </summary>
    public class FeatureStatusProvider : IFeatureStatusProvider
    {
        private readonly LicenseActivationStorage _licenseActivationStorage;
        private readonly HashSet<string> _licensedExportIdentifiers;
        private readonly HashSet<string> _fullLicenseExportIdentifiers;

        /// <summary>Initializes a new instance of the <see cref="FeatureStatusProvider"/> class.</summary>
        /// <param name="host">The application's host (the status reads the activation storage alone).</param>
        /// <param name="licenseActivationStorage">The licence activation state the application's start recorded.</param>
        /// <param name="licensedExportIdentifiers">The exports that need the product licence (an evaluation one will do).</param>
        /// <param name="fullLicenseExportIdentifiers">The exports that need the full product licence.</param>
        public FeatureStatusProvider(
            ICompositionHost host,
            LicenseActivationStorage licenseActivationStorage,
            IEnumerable<string> licensedExportIdentifiers,
            IEnumerable<string> fullLicenseExportIdentifiers)
        {
            _licenseActivationStorage = licenseActivationStorage;
            _licensedExportIdentifiers = new HashSet<string>(licensedExportIdentifiers);
            _fullLicenseExportIdentifiers = new HashSet<string>(fullLicenseExportIdentifiers);
        }

        /// <inheritdoc />
        public LicenseStatus GetFeatureStatus(string exportIdentifier)
        {
            var needsFullLicense = _fullLicenseExportIdentifiers.Contains(exportIdentifier);
            if (!needsFullLicense && !_licensedExportIdentifiers.Contains(exportIdentifier))
            {
                return LicenseStatus.Licensed;
            }
            // Until the start's product activation has finished, nothing is licensed.
            var status = _licenseActivationStorage?.ProductActivationFinished == true ? _licenseActivationStorage.CheckApplicationLicenseStatus() : LicenseStatus.NotLicensed;
            return needsFullLicense && status == LicenseStatus.Evaluation ? LicenseStatus.NotLicensed : status;
        }
    }
}
