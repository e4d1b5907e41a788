using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// Defines the interface for the component that is able to supply information about installed packages.
    /// </summary>
#pragma warning disable CS0618 // Type or member is obsolete
    [Obsolete(@"2017-11-02: Use RetrieveAllInstalledPackagesAsync for production code. This will be removed completely in 2018.")]
    public interface IPackageDataSource
    {
        /// <summary>
        /// Queries the package manager for the list of package installed on the machine.
        /// </summary>
        /// <returns>Queried list of installed packages.</returns>
        IEnumerable<NationalInstruments.PackageManagement.Package> QueryInstalledPackages();
    }
}
#pragma warning restore CS0618 // Type or member is obsolete
