/*
 * Adds packages that already exist in the database to a feed. ExecuteAsync loads the feed with the
 * admin policy and sorts the requested packages into compatible and incompatible by comparing each
 * file extension with the feed platform. It fails if none are compatible. Otherwise
 * AddPackagesToFeed records the references in both directions and re-reads the feed, or, for a
 * staged feed, only updates its timestamp. No authorization is checked here; the commands shown
 * that use it check access before running it.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using System.Linq;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    internal class AddPackagesToFeedCommand : IHelperCommand<AddPackagesToFeedResult>
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly string _orgId;
        private readonly string _feedId;
        /// <summary>
        /// Held as a list so the requested count can be tested after the lookup, and so the
        /// caller's sequence is enumerated once.
        /// </summary>
        private readonly List<string> _packageIds;
        private readonly bool _addToDatabase;
        private readonly string[] _packageSources;

        public AddPackagesToFeedCommand(MongoSubsystem databaseSubsystem, string orgId, string feedId,
                                        IEnumerable<string> packageIds, bool addToDatabase, params string[] packageSources)
        {
            _databaseSubsystem = databaseSubsystem;
            _orgId = orgId;
            _feedId = feedId;
            _packageIds = packageIds.ToList();
            _addToDatabase = addToDatabase;
            // Null and empty source strings are dropped. Calling without any sources leaves an
            // empty array, and AddToPackageSources then does nothing.
            _packageSources = packageSources.Where(t => !string.IsNullOrEmpty(t)).ToArray();
        }

        public async Task<AddPackagesToFeedResult> ExecuteAsync()
        {
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_orgId, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new AddPackagesToFeedResult(error);
            }

            if (feed == null)
            {
                return new AddPackagesToFeedResult(ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            var compatiblePackagesResult = await GetCompatiblePackageData(feed, _packageIds).ConfigureAwait(false);
            if (compatiblePackagesResult.HasError)
            {
                return new AddPackagesToFeedResult(compatiblePackagesResult.ErrorMessage);
            }

            // The error depends on what was requested. One requested id whose package was found
            // but rejected gives an error naming that file. One id that matched no package (zero
            // incompatible names), or several ids, give the general no-compatible-packages error.
            if (compatiblePackagesResult.PackageAdditionMetadata.IsEmpty)
            {
                if (_packageIds.Count == 1)
                {
                    var numberOfIncompatiblePackageFilenames = compatiblePackagesResult.PackageAdditionMetadata.IncompatiblePackageFileNames.Count;
                    return numberOfIncompatiblePackageFilenames == 1
                               ? new AddPackagesToFeedResult(ErrorSubsystem.MakeLocalIncompatiblePackageError(compatiblePackagesResult.PackageAdditionMetadata.IncompatiblePackageFileNames.First(), feed))
                               : new AddPackagesToFeedResult(ErrorSubsystem.MakeNoCompatiblePackagesError(feed));
                }

                return new AddPackagesToFeedResult(ErrorSubsystem.MakeNoCompatiblePackagesError(feed));
            }

            var addPackageResult = await AddPackagesToFeed(feed, compatiblePackagesResult.PackageAdditionMetadata).ConfigureAwait(false);
            if (addPackageResult.HasError)
            {
                return new AddPackagesToFeedResult(addPackageResult.ErrorMessage);
            }

            var modifiedFeed = addPackageResult.Feed;
            // The metadata goes back with the feed so callers can see which files were rejected
            // even when the add succeeded.
            return new AddPackagesToFeedResult(modifiedFeed, compatiblePackagesResult.PackageAdditionMetadata);
        }

        internal async Task<PackageAdditionMetadataResult> GetCompatiblePackageData(FeedModel feed, IEnumerable<string> packageIds)
        {
            // Only packages the database returns are classified, and each one goes into exactly
            // one of the two lists.
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_orgId, packageIds).ConfigureAwait(false);

            var compatiblePackageMetadata = new PackageAdditionMetadata();

            foreach (var package in packages)
            {
                // Compatibility depends only on the feed platform and the extension of the stored
                // file name; for "pkg.nipkg" the extension tested is ".nipkg".
                if (FeedSubsystem.IsCompatiblePackage(feed.Platform, Path.GetExtension(package.Metadata.FileName)))
                {
                    compatiblePackageMetadata.AddCompatiblePackageMetadata(package);
                }
                else
                {
                    compatiblePackageMetadata.AddIncompatiblePackageMetadata(package);
                }
            }

            return new PackageAdditionMetadataResult(compatiblePackageMetadata);
        }

        private async Task<AddPackagesToFeedResult> AddPackagesToFeed(FeedModel feed,
                                                                      PackageAdditionMetadata packageData)
        {
            // An empty compatible set returns the feed unchanged, with no database write.
            if (packageData.IsEmpty)
            {
                return new AddPackagesToFeedResult(feed, packageData);
            }

            // Skip updating the database for feeds that are staged but haven't been completely created yet.
            if (!_addToDatabase)
            {
                // Update the feed's modified timestamp, then return to the caller
                await _databaseSubsystem.UpdateFeedTimestamp(_orgId, feed.Uri).ConfigureAwait(false);
                return new AddPackagesToFeedResult(feed, packageData);
            }

            // The feed gets the package ids and each package gets the feed id, so the link is
            // recorded on both sides. The packages' class identifiers are then taken out of the
            // feed's removed-packages record, and the extra sources are stored last.
            await _databaseSubsystem.AddPackageReferencesToFeedAsync(_orgId, feed.Id, packageData.PackageIds).ConfigureAwait(false);
            await _databaseSubsystem.AddFeedReferenceToPackagesAsync(_orgId, feed.Id, packageData.PackageIds).ConfigureAwait(false);
            await _databaseSubsystem.RemoveFromRemovedPackagesAsync(_orgId, feed.Uri, packageData.PackageClassIdentifiers).ConfigureAwait(false);
            await AddToPackageSources(feed).ConfigureAwait(false);
            
            // The feed is read again by URI so the returned model includes the references just
            // written, not the copy loaded at the start.
            var (updatedFeed, error) = await _databaseSubsystem.GetFeedByUriAsync(_orgId, AuthPolicy.AdminPolicyInfo, feed.Uri).ConfigureAwait(false);;
            if (error != null)
            {
                return new AddPackagesToFeedResult(error);
            }

            return new AddPackagesToFeedResult(updatedFeed, packageData);
        }

        private async Task AddToPackageSources(FeedModel feed)
        {
            // Skipped when no non-empty sources were supplied.
            if (_packageSources != null && _packageSources.Any())
            {
                await _databaseSubsystem.AddToFeedPackageSources(_orgId, feed.Uri, _packageSources).ConfigureAwait(false);
            }
        }
    }
}
