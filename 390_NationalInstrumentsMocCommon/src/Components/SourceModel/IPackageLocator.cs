using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Provides support for locating packages on the machine.
    /// </summary>
    public interface IPackageLocator
    {
        /// <summary>
        /// Returns a collection of installed packages that match the given search locations.
        /// </summary>
        IEnumerable<AbstractedPackageReference> GetInstalledPackages(PackageSearchLocation searchLocations);

        /// <summary>
        /// Checks to see if a given package is installed.
        /// </summary>
        /// <param name="package">The package to check.</param>
        /// <returns>True if it is installed</returns>
        Boolean IsPackageInstalled(String package);
    }
}
