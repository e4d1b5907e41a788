/*
 * Declares two internal contracts: one for package-manager operations (querying installed,
 * available, feed-sourced and dependent packages, packing, feed management and deployment
 * creation) and one for store API settings. Most operations are asynchronous and take a
 * CancellationToken, so callers can abandon long queries.
 */
namespace NationalInstruments.Restricted.PackageManagement
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using NationalInstruments.PackageManagement;
    using NationalInstruments.PackageManagement.Deployment;
    using NationalInstruments.PackageManagement.Store;

    /// <summary>
    /// Implementers must also provide every member of IPackageManagerExclusiveAccess.
    /// </summary>
    internal interface IPackageManagerCoreApiWrapper : IPackageManagerExclusiveAccess
    {
        /// <summary>
        /// Takes a base package, package file paths and candidate available packages, and writes
        /// the deployment under exportSuiteDirectory as shaped by the creation options.
        /// </summary>
        Task CreateDeploymentAsync(
            Package basePackage,
            IEnumerable<string> packageFilePaths,
            IEnumerable<Package> availablePackages,
            string exportSuiteDirectory,
            PackageDeploymentCreationOptions deploymentCreationOptions,
            CancellationToken cancellationToken);

        Task<IEnumerable<Package>> QueryPackageDependenciesAsync(
            IEnumerable<string> packageNames,
            CancellationToken cancellationToken);

        Task<IEnumerable<Package>> QueryWhatProvidesAsync(string provides, CancellationToken cancellationToken);

        public Task PackPackageAsync(string packageStageDirectory, string destinationDirectory, CancellationToken cancellationToken);

        public Task<IEnumerable<Package>> QueryInstalledPackagesAsync(CancellationToken cancellationToken);

        public Task<IEnumerable<Package>> QueryAvailablePackagesAsync(CancellationToken cancellationToken);

        public Task<IEnumerable<Package>> QueryPackagesFromFeedsAsync(
            IEnumerable<string> feedDirectories,
            CancellationToken cancellationToken);

        /// <summary>
        /// Unlike most members here, neither this nor UnregisterFeedAsync accepts a
        /// CancellationToken, so callers cannot cancel them through this contract.
        /// </summary>
        public Task<FeedConfiguration> RegisterFeedAsync(string feedDirectory, string feedName);

        public Task UnregisterFeedAsync(string feedName);

        public Task UpdateFeedsAsync(CancellationToken cancellationToken);

        public Task<IEnumerable<FeedConfiguration>> QueryFeedConfigurationsAsync(CancellationToken cancellationToken);

        public Task CreateFeedAsync(
            string feedDirectory,
            CancellationToken cancellationToken);

        public Task AddPackagesToFeedAsync(
            string feedDirectory,
            IEnumerable<string> packagePaths,
            CancellationToken cancellationToken);

        /// <summary>
        /// The result type is nullable, so callers must handle null separately from an empty
        /// sequence.
        /// </summary>
        public Task<IEnumerable<FeedConfiguration>?> LocateSourceFeedsAsync(
            Package package,
            CancellationToken cancellationToken);
    }

    internal interface IStoreApiConfiguration
    {
        public bool UsePreviewLocation { get; }

        public string UserAgent { get; }


        public IServiceDefinitionFactory ServiceDefinitionFactory { get; }

        public IStoreRequestExecutor StoreRequestExecutor { get; }

        /// <summary>
        /// Returns the concrete StoreApiConfiguration rather than this interface, so callers get
        /// that class's full surface.
        /// </summary>
        public StoreApiConfiguration ForDeployment();
    }
}
