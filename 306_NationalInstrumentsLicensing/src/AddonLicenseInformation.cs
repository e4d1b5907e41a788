using System.Collections.Generic;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// This class contains all information from add-on '.ali' license files.
    /// </summary>
    internal class AddonLicenseInformation
    {
        /// <summary>
        /// Gets a collection of license information objects that represents o add-on package licenses that must be activated.
        /// </summary>
        public ICollection<PackageLicenseInformation> PackageLicenses { get; }

        /// <summary>
        /// Gets a collection of license information objects that represents the add-on component license that must be activated.
        /// </summary>
        public ICollection<ComponentLicenseInformation> ComponentLicenses { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddonLicenseInformation"/> class.
        /// </summary>
        /// <param name="packageLicenses">The package licenses.</param>
        /// <param name="componentLicenses">The component licenses.</param>
        public AddonLicenseInformation(ICollection<PackageLicenseInformation> packageLicenses, ICollection<ComponentLicenseInformation> componentLicenses)
        {
            // Both collections are stored as passed; the add-on reader always supplies lists,
            // possibly empty, so callers can enumerate them without null checks.
            PackageLicenses = packageLicenses;
            ComponentLicenses = componentLicenses;
        }
    }
}
