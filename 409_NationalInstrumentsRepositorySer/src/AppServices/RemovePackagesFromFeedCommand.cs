/*
 * Removes a set of package ids from one feed, looked up by id under the admin policy, then
 * re-reads that feed by its URI and returns it. ExecuteAsync drives the work. RemovePackagesAsync
 * deduplicates the ids and trims the in-memory reference list. RemovePackagesFromFeedAsync updates
 * the stored feed, and RemoveFeedFromPackagesAsync clears the feed from each package's own
 * references. When asked, packages left with no references lose both their stored content and
 * their database records. A lookup error or a missing feed returns a FeedResult carrying an error
 * before anything is changed.
 */
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Removes packages from a feed and optionally deletes a package if there are no more references to the package.
    /// </summary>
    public class RemovePackagesFromFeedCommand : IHelperCommand<FeedResult>
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly string _orgId;
        private readonly string _feedId;
        private readonly IEnumerable<string> _packageIds;
        /// <summary>
        /// When true, packages that end up referenced by no feed are deleted from the content store
        /// and from the database.
        /// </summary>
        private readonly bool _deleteIfLastReference;
        /// <summary>
        /// Passed to the feed update; when true, the ids are also recorded through
        /// AddToRemovedPackages against the feed's URI.
        /// </summary>
        private readonly bool _addToRemovedPackages;

        internal RemovePackagesFromFeedCommand(MongoSubsystem databaseSubsystem,
                                     PackageContentRepository packageContentRepository,
                                     string orgId,
                                     string feedId,
                                     IEnumerable<string> packageIds,
                                     bool deleteIfLastReference,
                                     bool addToRemovedPackages)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _orgId = orgId;
            _feedId = feedId;
            _packageIds = packageIds;
            _deleteIfLastReference = deleteIfLastReference;
            _addToRemovedPackages = addToRemovedPackages;
        }

        /// <summary>
        /// Asynchronously executes the remove packages from feed command.
        /// </summary>
        /// <returns>The result of the command with an optional error description.</returns>
        public async Task<FeedResult> ExecuteAsync()
        {
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_orgId, AuthPolicy.AdminPolicyInfo, _feedId)
                                                        .ConfigureAwait(false);
            if (error != null)
            {
                return new FeedResult(error);
            }

            if (feed == null)
            {
                return new FeedResult(ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            var removeError = await RemovePackagesAsync(feed, _packageIds, _deleteIfLastReference, _addToRemovedPackages).ConfigureAwait(false);
            if (removeError != null)
            {
                return new FeedResult(removeError);
            }

            (feed, error) = await _databaseSubsystem.GetFeedByUriAsync(_orgId, AuthPolicy.AdminPolicyInfo, feed.Uri).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedResult(error);
            }

            return new FeedResult(feed);
        }

        private async Task<ErrorModel> RemovePackagesAsync(FeedModel feed,
                                                           IEnumerable<string> packageIdsToRemove,
                                                           bool deleteIfLastReference,
                                                           bool addToRemovedPackages)
        {
            // If there are duplicate package ids in list the package reference will be removed multiple times and all package references might be deleted below.
            // This step ensures there are only unique package ids.
            var validPackages = packageIdsToRemove.Distinct().ToList();

            // A null reference list becomes empty. Otherwise Except drops every occurrence of each
            // removed id and, being a set operation, also collapses duplicate remaining entries,
            // so [a, b, b, c] minus [b] gives [a, c].
            feed.PackageReferences = feed.PackageReferences == null ? new List<string>() : feed.PackageReferences.Except(validPackages).ToList();

            // The feed side is updated before the package side, and both receive the same
            // deduplicated list.
            await RemovePackagesFromFeedAsync(feed, validPackages, addToRemovedPackages).ConfigureAwait(false);
            return await RemoveFeedFromPackagesAsync(feed, validPackages, deleteIfLastReference).ConfigureAwait(false);
        }

        private async Task RemovePackagesFromFeedAsync(FeedModel feed, List<string> packageIdsToRemove, bool addToRemovedPackages)
        {
            await _databaseSubsystem.RemovePackageReferencesFromFeedAsync(_orgId, feed.Uri, packageIdsToRemove, addToRemovedPackages).ConfigureAwait(false);

            if(addToRemovedPackages)
            {
                await _databaseSubsystem.AddToRemovedPackages(_orgId, feed.Uri, packageIdsToRemove).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// With a null or empty list nothing is touched, and every path in this method returns
        /// null.
        /// </summary>
        private async Task<ErrorModel> RemoveFeedFromPackagesAsync(FeedModel feed, List<string> packageIds, bool deleteIfLastReference)
        {
            if(packageIds == null || !packageIds.Any())
            {
                return null;
            }

            await _databaseSubsystem.RemoveFeedReferenceFromPackagesAsync(_orgId, feed.Id, packageIds).ConfigureAwait(false);

            if(deleteIfLastReference)
            {
                // Unreferenced packages are fetched before any deletion so that their FileId
                // values are still available for removing the stored content.
                var packages = await _databaseSubsystem.GetPackagesWithNoReferencesAsync(_orgId, packageIds).ConfigureAwait(false);

                foreach (var package in packages)
                {
                    await _packageContentRepository.DeletePackage(package.FileId);
                }

                // Records are deleted only after the content loop, so each package's content is
                // removed while its record still exists.
                await _databaseSubsystem.DeletePackagesWithNoReferences(_orgId, packageIds).ConfigureAwait(false);
            }
            return null;
        }
    }
}
