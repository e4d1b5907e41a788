using System.Collections.Generic;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The location to search for packages.
    /// </summary>
    public enum PackageSearchLocation
    {
        /// <summary>
        /// The packages valid for the current user.
        /// </summary>
        CurrentUser,

        /// <summary>
        /// The packags valid for all users.
        /// </summary>
        AllUsers,

        /// <summary>
        /// Only search pacakges private to the application.
        /// </summary>
        ApplicationPrivate,

        /// <summary>
        /// inlcude all possible search locations.
        /// </summary>
        All
    }

    /// <summary>
    /// Service availble as an import to locate the installed packages and their locations.
    /// </summary>
    public interface IPackageLocator
    {
        /// <summary>
        /// Returns a list of packages that are installed.
        /// </summary>
        /// <param name="searchLocations">The possible sources to look for installed packages.</param>
        /// <returns>A list of packages</returns>
        IEnumerable<AbstractedPackageReference> GetInstalledPackages(PackageSearchLocation searchLocations);

        /// <summary>
        /// True if the give package is installed.
        /// </summary>
        /// <param name="package">A string indicating the package name or URL.</param>
        /// <returns>True if the package is installed, return false otherwise.</returns>
        bool IsPackageInstalled(string package);
    }
}
