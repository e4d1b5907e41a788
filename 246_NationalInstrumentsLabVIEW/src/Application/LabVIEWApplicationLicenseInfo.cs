using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Licensing;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// The product's licence information (written new: declared in no part). Its name is the family's identifier and its
    /// version this assembly's; the product's package and component licences are in no part of the tree, so it names none.
    /// 230's product information reads it for the add-on licence folder, and the themed start hands it to the licence
    /// manager's provider, which refuses while the licence manager is not installed (the licence check stays in force).
    /// </summary>
    public sealed class LabVIEWApplicationLicenseInfo : ILicenseInfo
    {
        /// <inheritdoc />
        public string ApplicationPrefix => null;

        /// <inheritdoc />
        public string ApplicationName => LabVIEWFamilyApplicationFeatureSet.DefaultIdentifier;

        /// <inheritdoc />
        public string ApplicationVersion => typeof(LabVIEWApplicationLicenseInfo).Assembly.GetName().Version.ToString();

        /// <inheritdoc />
        public PackageLicenseInformation CorePackageLicense => null;

        /// <inheritdoc />
        public IEnumerable<PackageLicenseInformation> AuxiliaryPackageLicenses => Enumerable.Empty<PackageLicenseInformation>();

        /// <inheritdoc />
        public ComponentLicenseInformation CoreComponentLicense => null;

        /// <inheritdoc />
        public IEnumerable<ComponentLicenseInformation> AuxiliaryComponentLicenses => Enumerable.Empty<ComponentLicenseInformation>();
    }
}
