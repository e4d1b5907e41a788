using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.PackageManagement;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// The package manager as the application uses it: the engine's queries, with the installed packages kept
    /// in the shared cache until they change.
    /// </summary>
    [Export(typeof(PackageManagerWrapper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class PackageManagerWrapper : Disposable
    {
        private readonly IPackageManagerCoreApiWrapper _coreApiWrapper;
        private readonly VelleviaPackageCache _cache;

        [ImportingConstructor]
        internal PackageManagerWrapper(IPackageManagerCoreApiWrapper coreApiWrapper, VelleviaPackageCache cache)
        {
            _coreApiWrapper = coreApiWrapper;
            _cache = cache;
        }

        /// <summary>
        /// Returns the installed packages, from the cache when it holds them, else from the package manager.
        /// </summary>
        public async Task<IEnumerable<Package>> RetrieveAllInstalledPackagesAsync()
        {
            ThrowIfDisposed();
            var installedPackages = _cache.InstalledPackages;
            if (installedPackages == null)
            {
                installedPackages = (await _coreApiWrapper.QueryInstalledPackagesAsync(CancellationToken.None).ConfigureAwait(false)).ToList();
                _cache.InstalledPackages = installedPackages;
            }

            return installedPackages;
        }

        /// <summary>
        /// Returns the packages that the given feed folders list.
        /// </summary>
        public Task<IEnumerable<Package>> QueryPackagesFromFeedsAsync(IEnumerable<string> feedDirectories)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.QueryPackagesFromFeedsAsync(feedDirectories, CancellationToken.None);
        }

        /// <summary>
        /// Returns the packages that the given packages need: each of them and everything it depends on, as the package
        /// manager resolves them from the registered feeds.
        /// </summary>
        public Task<IEnumerable<Package>> RetrievePackageDependenciesAsync(IEnumerable<Package> packages, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.QueryPackageDependenciesAsync(packages.Select(package => package.PackageName).ToList(), cancellationToken);
        }

        /// <summary>
        /// Returns the packages that provide a capability.
        /// </summary>
        public Task<IEnumerable<Package>> RetrievePackagesWithProvidesAsync(string capability, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.QueryWhatProvidesAsync(capability, cancellationToken);
        }

        /// <summary>
        /// Returns the registered feeds that hold a package (none when it is found on no feed).
        /// </summary>
        public async Task<IEnumerable<FeedConfiguration>> LocateSourceFeedsAsync(Package package, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return await _coreApiWrapper.LocateSourceFeedsAsync(package, cancellationToken).ConfigureAwait(false) ?? Enumerable.Empty<FeedConfiguration>();
        }
    }
}
