using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an operation that removes a feed and the package file references from the database.
    /// </summary>
    /// <remarks>
    /// Note that this implements IHelperCommand and so should only be exposed via an easier method as IHelperCommand allows for
    /// reversal of the given operations that could give users access to feeds that they did not have before.
    /// </remarks>
    public class RemoveFeedCommand : IHelperCommand<FeedResult>
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly string _orgId;
        private readonly FeedModel _feed;
        private readonly bool _deleteUnreferencedPackages;

        internal RemoveFeedCommand(MongoSubsystem databaseSubsystem, PackageContentRepository packageContentRepository, string orgId, FeedModel feed, bool deleteUnreferencedPackages)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _orgId = orgId;
            _feed = feed;
            _deleteUnreferencedPackages = deleteUnreferencedPackages;
        }

        /// <inheritdoc/>
        public async Task<FeedResult> ExecuteAsync()
        {
            // Package references are removed before the feed document is deleted; if removal fails
            // the feed stays, so its references are never lost while the feed still exists.
            var removePackagesFromFeedCommand = new RemovePackagesFromFeedCommand(_databaseSubsystem, _packageContentRepository, _orgId,
                _feed.Id, _feed.PackageReferences, _deleteUnreferencedPackages, false);

            var result = await removePackagesFromFeedCommand.ExecuteAsync().ConfigureAwait(false);
            if (result.HasError)
            {
                return new FeedResult(result.ErrorMessage);
            }
            else
            {
                // The feed is deleted by URI, and then its id is removed from other feeds' package
                // sources.
                await _databaseSubsystem.DeleteFeedByUriAsync(_orgId, _feed.Uri).ConfigureAwait(false);
                await _databaseSubsystem.RemoveFromPackageSources(_orgId, _feed.Id).ConfigureAwait(false);
                return new FeedResult(_feed);
            }
        }
    }
}
