using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Interface to access information about locally installed software packages.
    /// </summary>
    public interface ILocalSoftwarePackageAccessor
    {
        /// <summary>
        /// Gets the result of a query for locally installed software packages and the set of installed software packages.
        /// </summary>
        Task<(InstalledSoftwareQueryStatus status, IEnumerable<Package> packages)>
            GetInstalledSoftwarePackagesAsync();
    }
}
