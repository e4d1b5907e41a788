using System;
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
        /// Raised when the installed packages the cache holds change (341's driver details cache, 339's local back end).
        /// </summary>
        public event EventHandler InstalledPackagesChanged
        {
            add => _cache.InstalledPackagesChanged += value;
            remove => _cache.InstalledPackagesChanged -= value;
        }

        /// <summary>
        /// Whether the installed packages are known (the cache holds them), so asking for them needs no query.
        /// </summary>
        public bool InstalledPackagesAreKnown => _cache.InstalledPackages != null;

        /// <summary>
        /// The message of the last failed query of the installed packages through
        /// <see cref="RetrieveAllInstalledPackagesAsync(CancellationToken)"/>; null when it succeeded.
        /// </summary>
        public string CachedQueryInstalledPackagesErrorMessage { get; private set; }

        /// <summary>
        /// Returns the installed packages as <see cref="RetrieveAllInstalledPackagesAsync()"/> does, for a caller that can
        /// cancel; a failed query gives no packages and keeps its message in <see cref="CachedQueryInstalledPackagesErrorMessage"/>.
        /// </summary>
        public async Task<IEnumerable<Package>> RetrieveAllInstalledPackagesAsync(CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            var installedPackages = _cache.InstalledPackages;
            if (installedPackages != null)
            {
                return installedPackages;
            }
            try
            {
                installedPackages = (await _coreApiWrapper.QueryInstalledPackagesAsync(cancellationToken).ConfigureAwait(false)).ToList();
            }
            catch (Exception e) when (!(e is OperationCanceledException))
            {
                CachedQueryInstalledPackagesErrorMessage = e.Message;
                return Enumerable.Empty<Package>();
            }
            CachedQueryInstalledPackagesErrorMessage = null;
            _cache.InstalledPackages = installedPackages;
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
        /// Makes a feed in a folder (the component editor's package builds publish into one).
        /// </summary>
        public Task CreateFeedAsync(string feedDirectory)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.CreateFeedAsync(feedDirectory, CancellationToken.None);
        }

        /// <summary>
        /// Adds package files to the feed in a folder.
        /// </summary>
        public Task AddPackagesToFeedAsync(string feedDirectory, IEnumerable<string> packagePaths)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.AddPackagesToFeedAsync(feedDirectory, packagePaths, CancellationToken.None);
        }

        /// <summary>
        /// Returns the feeds registered with the package manager.
        /// </summary>
        public Task<IEnumerable<FeedConfiguration>> QueryFeedConfigurationsAsync()
        {
            ThrowIfDisposed();
            return _coreApiWrapper.QueryFeedConfigurationsAsync(CancellationToken.None);
        }

        /// <summary>
        /// Registers a feed unless a feed of that name is registered already (names compare as the engine compares them).
        /// </summary>
        /// <returns>True when this call registered the feed.</returns>
        public async Task<bool> RegisterFeedIfNeededAsync(string feedUri, string feedName)
        {
            ThrowIfDisposed();
            var feeds = await _coreApiWrapper.QueryFeedConfigurationsAsync(CancellationToken.None).ConfigureAwait(false);
            if (feeds.Any(feed => string.Equals(feed.Name, feedName, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            await _coreApiWrapper.RegisterFeedAsync(feedUri, feedName).ConfigureAwait(false);
            return true;
        }

        /// <summary>
        /// Removes the registered feed of the given name.
        /// </summary>
        public Task UnregisterFeedAsync(string feedName)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.UnregisterFeedAsync(feedName);
        }

        /// <summary>
        /// Packs a staged package folder (its control files and data) into a package file in the destination folder.
        /// </summary>
        public Task PackPackageAsync(string packageStageDirectory, string destinationDirectory, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.PackPackageAsync(packageStageDirectory, destinationDirectory, cancellationToken);
        }

        /// <summary>
        /// Refreshes what the registered feeds hold.
        /// </summary>
        public Task UpdateFeedsAsync(CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.UpdateFeedsAsync(cancellationToken);
        }

        /// <summary>
        /// Writes a deployment (an installer) of a package and its package files into a folder, as the options say.
        /// </summary>
        public Task CreateDeploymentAsync(Package basePackage, IEnumerable<string> packageFilePaths, IEnumerable<Package> availablePackages,
            string exportSuiteDirectory, PackageDeploymentCreationOptions deploymentCreationOptions, CancellationToken cancellationToken)
        {
            ThrowIfDisposed();
            return _coreApiWrapper.CreateDeploymentAsync(basePackage, packageFilePaths, availablePackages, exportSuiteDirectory, deploymentCreationOptions, cancellationToken);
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
