using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Asynchronous command to check for updates on feed.
    /// </summary>
    public class CheckForUpdatesRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly PackageSourcesModel _packageSourcesModel;

        internal CheckForUpdatesRequestCommand(
            MongoSubsystem databaseSubsystem,
            IFeedClientFactory feedClientFactory,
            ILogger logger,
            AuthResult authResult,
            string feedId,
            PackageSourcesModel packageSourcesModel,
            string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _feedId = feedId;
            _packageSourcesModel = packageSourcesModel;
            _jobId = jobId;
            
        }

        /// <summary>
        /// Job ID
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <returns>Update Descriptor List Result</returns>
        public async System.Threading.Tasks.Task<Repository.JobResult> ExecuteAsync()
        {
            // The lookup passes the caller's own policies, so a feed the caller may not read comes
            // back as an error or null and no job work starts.
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, _authResult.Policies, _feedId)
                                                        .ConfigureAwait(false);
            if (error != null)
            {
                return new UpdateDescriptorJobResult(_jobId, error);
            }
            if (feed == null)
            {
                return new UpdateDescriptorJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            try
            {
                // The feed is marked not ready only after it is known to exist; the finally block
                // below sets it ready again on every exit, including thrown exceptions.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, false).ConfigureAwait(false);

                // A non-empty requested source list is narrowed to sources already configured on
                // the feed, so a caller cannot pull from arbitrary sources; an empty or null list
                // means all of the feed's sources.
                if (_packageSourcesModel.PackageSources != null && _packageSourcesModel.PackageSources.Any())
                {
                    // If none of the requested sources belong to the feed, the intersection is
                    // empty and the result holds no update descriptors.
                    _packageSourcesModel.PackageSources = _packageSourcesModel.PackageSources.Intersect(feed.PackageSources).ToList();
                }
                else
                {
                    _packageSourcesModel.PackageSources = feed.PackageSources;
                }

                var updateDescriptorList = await CheckForUpdates(feed, _packageSourcesModel.PackageSources).ConfigureAwait(false);
                return new UpdateDescriptorJobResult(_jobId, updateDescriptorList);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, true).ConfigureAwait(false);
            }

        }

        /// <summary>
        /// Builds the add and upgrade list, stores it in the database, then returns it; the stored
        /// list gets a fresh id and the caller's org.
        /// </summary>
        private async System.Threading.Tasks.Task<UpdateDescriptorListModel> CheckForUpdates(FeedModel destination, IEnumerable<string> packageSources)
        {
            //Retrieve data for packages in the destination feed.
            var mostRecentPackagesInDestination = (await GetPackageVersionMetadata(destination).ConfigureAwait(false))
                                                  .PackagesGroupedByVersion
                                                  .GetMostRecentVersions();


            //Retrieve data for the most recent packages in the sources feed.
            var mostRecentPackagesInSources = await GetLatestPackageData(packageSources).ConfigureAwait(false);

            //remove all removed packages from incoming feeds
            mostRecentPackagesInSources.Remove(destination.RemovedPackages);

            //Generate update descriptors for each package that has an update.
            var updateDescriptors = GenerateUpdateDescriptors(destination,
                mostRecentPackagesInDestination,
                mostRecentPackagesInSources);

            var updateDescriptorList = new UpdateDescriptorListModel()
            {
                Created = DateTime.UtcNow,
                UpdateDescriptors = updateDescriptors,
                Id = _databaseSubsystem.GetId(),
                OrgId = _authResult.Org.Id
            };

            // The list is saved before it is returned, so a failed insert fails the whole job and
            // no result is returned.
            await _databaseSubsystem.InsertUpdateDescriptorList(updateDescriptorList).ConfigureAwait(false);
            return updateDescriptorList;
        }

        private List<UpdateDescriptorModel> GenerateUpdateDescriptors(FeedModel destinationFeed,
            PackageVersionGrouper packagesInDestination,
            PackageVersionGrouper packagesInSources)
        {

            // The following code generates a collection of update descriptors based on the currently installed packages in destination feed.
            // For each package in destination feed, 
            // For each ~compatible package in the sources feed, 
            //1) if there is not a similar package already installed, generate an "add" update descriptor
            //2) if there IS an earlier revision of the similar package already installed, generate an "upgrade" update descriptor

            var updateDescriptors = new List<UpdateDescriptorModel>();

            var comparer = new PackageVersionMetadataComparer();

            // Each key is one package identity, and only the last entry of its group is used; this
            // relies on the grouper keeping each group sorted oldest to newest.
            foreach (var kvp in packagesInSources.PackagesGroupedByVersion)
            {
                var packageInSources = kvp.Value.LastOrDefault();

                // We don't want to create update descriptors if we know they wont work with the destination.
                if (!FeedSubsystem.IsCompatiblePackage(destinationFeed.Platform,
                    Path.GetExtension(packageInSources.FileName)))
                {
                    continue;
                }

                // A package with a PackageId is one already stored by this service; packages read
                // from remote feeds have none.
                var isLocal = !string.IsNullOrEmpty(packageInSources.PackageId);


                // No package with this identity in the destination means the source package is
                // offered as a plain add.
                if (!packagesInDestination.PackagesGroupedByVersion.TryGetValue(kvp.Key, out var packagesWithMatchingIdentifiers))
                {
                    updateDescriptors.Add(new UpdateDescriptorModel()
                    {
                        ToVersion = packageInSources.Version,
                        Operation = Repository.Messages.PackageUpdateType.Add,
                        PackageUri = packageInSources.PackageUri,
                        PackageName = packageInSources.PackageName,
                        IsLocal = isLocal,
                        PackageId = packageInSources.PackageId,
                        DestinationFeedId = destinationFeed.Id
                    });

                    continue;
                }

                var mostRecentPackageVersionInDestination = packagesWithMatchingIdentifiers.Last();


                // Equal or older source versions are skipped, so a source holding 1.0.0 against a
                // destination holding 1.0.0 or 1.2.0 yields nothing, whatever the checksums; an
                // unparsable source version is never offered.
                if (comparer.Compare(packageInSources, mostRecentPackageVersionInDestination) <= 0 ||
                    !PackageVersion.TryParse(packageInSources.Version, out var sourceVersion) ||
                    (PackageVersion.TryParse(mostRecentPackageVersionInDestination.Version, out var destinationVersion) && sourceVersion == destinationVersion))
                {
                    continue;
                }

                // An upgrade names the destination package it replaces, so applying it swaps that
                // package instead of keeping both versions.
                updateDescriptors.Add(new UpdateDescriptorModel()
                {
                    FromVersion = mostRecentPackageVersionInDestination.Version,
                    Operation = Repository.Messages.PackageUpdateType.Upgrade,
                    PackageUri = packageInSources.PackageUri,
                    PackageName = mostRecentPackageVersionInDestination.PackageName,
                    ToVersion = packageInSources.Version,
                    PackageToReplace = mostRecentPackageVersionInDestination.PackageId,
                    IsLocal = isLocal,
                    PackageId = packageInSources.PackageId,
                    DestinationFeedId = destinationFeed.Id

                });
            }

            return updateDescriptors;
        }

        /// <summary>
        /// Gets the latest packages + versions from multiple sources
        /// </summary>
        private async System.Threading.Tasks.Task<PackageVersionGrouper> GetLatestPackageData(IEnumerable<string> packageSources)
        {

            //Get package info for each of the source feeds in packageSources
            PackageVersionGrouper latestPackages = new PackageVersionGrouper();

            // Sources that are database ids are read as local feeds, and anything else is treated
            // as a remote feed address.
            foreach (var packageSource in packageSources)
            {
                if (_databaseSubsystem.IsDatabaseId(packageSource))
                {
                    var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, _authResult.Policies, packageSource).ConfigureAwait(false);

                    // A local source that fails to load or cannot be seen is skipped silently, so
                    // one bad source does not fail the whole check.
                    if(error != null || feed == null)
                    {
                        continue;
                    }

                    latestPackages.UnionWith((await GetPackageVersionMetadata(feed).ConfigureAwait(false)).PackagesGroupedByVersion.GetMostRecentVersions());
                }
                else
                {
                    var parseControlFileResult =
                    await FeedSubsystem.GetRemoteFeedVersionInfo(_logger, _feedClientFactory, packageSource).ConfigureAwait(false);


                    // A remote feed that cannot be read or parsed is skipped in the same way as a
                    // missing local feed.
                    if (parseControlFileResult.HasError)
                    {
                        continue;
                    }

                    latestPackages.UnionWith(parseControlFileResult.PackagesGroupedByVersion.GetMostRecentVersions());
                }
            }

            // Each source has already been reduced to its newest versions; this reduces again
            // across sources, so when two feeds both carry a package, the higher version wins.
            return latestPackages.GetMostRecentVersions();
        }

        /// <summary>
        /// Generates a feed's Package Version Dictionary
        /// </summary>
        private async System.Threading.Tasks.Task<ParseVersionInfoResult> GetPackageVersionMetadata(FeedModel feed)
        {
            // Query packages that are currently part of the feed
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_authResult.Org.Id, feed.PackageReferences)
                                                   .ConfigureAwait(false);

            var packageVersionDictionary = new PackageVersionGrouper();

            foreach (var package in packages)
            {
                packageVersionDictionary.AddPackage(package);
            }

            return new ParseVersionInfoResult(packageVersionDictionary);
        }
    }
}
