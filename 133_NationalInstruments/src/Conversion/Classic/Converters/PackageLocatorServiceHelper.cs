using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PackageManagement;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// One instance is shared across the composition container, so the cached package list below is
    /// shared by every converter that imports this helper.
    /// </summary>
    [Export(typeof(PackageLocatorServiceHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PackageLocatorServiceHelper
    {
        /// <summary>
        /// Holds the in-flight or finished scan; null means the next query starts a new scan.
        /// </summary>
        private Task<AbstractedPackageReference[]> _installedPackagesTask = null;

        /// <summary>
        /// Invalidates the cache of the installed packages, forcing a recalculation (in an async manner)
        /// </summary>
        public async Task InvalidateInstalledPackagesAsync()
        {
            if (_installedPackagesTask != null)
            {
                // Waiting for a running scan first keeps its completion from being mistaken for
                // fresh results after the cache is cleared.
                try
                {
                    await _installedPackagesTask;
                }
                finally
                {
                    _installedPackagesTask = null;
                }
            }

            _installedPackagesTask = null;
        }

        /// <summary>
        /// Asynchronously determines if a package is installed
        /// </summary>
        public async Task<bool> IsPackageInstalledAsync(ICompositionHost host, string packageUri)
        {
            // The first call starts the scan; later calls reuse the same task, so the package list
            // is read once per invalidation.
            return (await GetInstalledPackagesAsync(host)).Any(installedPackage => installedPackage.DoesProvideSame(packageUri));
        }

        /// <summary>
        /// Asynchronously determines if a package is installed
        /// </summary>
        public async Task<bool> IsPackageInstalledAsync(ICompositionHost host, AbstractedPackageReference packageReference)
        {
            return (await GetInstalledPackagesAsync(host)).Any(installedPackage => installedPackage.DoesProvideSame(packageReference));
        }

        private Task<AbstractedPackageReference[]> GetInstalledPackagesAsync(ICompositionHost host)
        {
            // There is no lock here, so two threads calling at the same moment can each start a
            // scan; the last assignment is the one kept.
            _installedPackagesTask = _installedPackagesTask ?? Task.Run<AbstractedPackageReference[]>(() =>
            {
                // The scan covers every search location (the global and system-wide ones among them) and is
                // materialized into an array so repeated queries do not enumerate the locator again.
                return host.GetSharedExportedValue<IPackageLocator>().GetInstalledPackages(PackageSearchLocation.All).ToArray();
            });

            return _installedPackagesTask;
        }
    }
}
