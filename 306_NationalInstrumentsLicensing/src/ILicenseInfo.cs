using System.Collections.Generic;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Represents all license information for a given application that is necessary when communicating with NI License Manager.
    /// </summary>
    public interface ILicenseInfo
    {
        /// <summary>
        /// Gets the application prefix
        /// </summary>
        string ApplicationPrefix { get; }

        /// <summary>
        /// Gets the applications' name.
        /// </summary>
        string ApplicationName { get; }

        /// <summary>
        /// Gets the applications' version.
        /// </summary>
        string ApplicationVersion { get; }

        /// <summary>
        /// Gets license information for the applicaiton's core NI License Manager package.
        /// </summary>
        PackageLicenseInformation CorePackageLicense { get; }

        /// <summary>
        /// Gets license information for the applicaiton's additional NI License Manager auxiliary packages.
        /// </summary>
        IEnumerable<PackageLicenseInformation> AuxiliaryPackageLicenses { get; }

        /// <summary>
        /// Gets license information for the applicaiton's core NI License Manager component.
        /// </summary>
        /// <value>
        /// The core component license.
        /// </value>
        ComponentLicenseInformation CoreComponentLicense { get; }

        /// <summary>
        /// Gets license information for the applicaiton's auxiliary NI License Manager components.
        /// </summary>
        /// <value>
        /// The auxiliary component licenses.
        /// </value>
        IEnumerable<ComponentLicenseInformation> AuxiliaryComponentLicenses { get; }
    }
}
