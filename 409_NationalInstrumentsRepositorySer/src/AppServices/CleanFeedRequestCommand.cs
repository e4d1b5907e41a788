/*
 * Removes duplicate packages from one feed as a job and returns the feed as it reads after the
 * removal. ExecuteAsync loads the feed, checks the caller's workspace and "feed:Update"
 * permission, and only then marks the feed not ready. GetPackageVersionMetadata groups the feed's
 * stored packages so their duplicate ids can be found. Those ids are passed to
 * RemovePackagesFromFeedCommand, and the feed is then reread from the database. Any failing step
 * returns a FeedJobResult that carries the job id and the error, and the finally block makes the
 * feed ready again on every path that reaches the try.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Command to clean a feed
    /// </summary>
    public class CleanFeedRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly AuthResult _authResult;
        private readonly string _feedId;
        private readonly string _jobId;

        internal CleanFeedRequestCommand(
            MongoSubsystem databaseSubsystem, 
            PackageContentRepository packageContentRepository, 
            AuthResult authResult, 
            string feedId,
            string jobId
            )
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authResult = authResult;
            _feedId = feedId;
            _jobId = jobId;
        }

        /// <summary>
        /// Job ID
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <returns>Updated feed after clean</returns>
        public async Task<JobResult> ExecuteAsync()
        {
            // The lookup uses the admin policy instead of the caller's policies. The caller's
            // rights are therefore decided by the workspace and "feed:Update" checks below, not by
            // this query.
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, new[] { AuthPolicy.AdminPolicyInfo }, _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }
            if (feed == null)
            {
                return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }
            Error workspaceValidationError;
            // The workspace is checked before the per-feed permission. A caller outside the feed's
            // workspace gets the workspace error, even if a policy would also refuse the update.
            if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out workspaceValidationError))
            {
                return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
            }
            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new[] { new ResourceId(feed.FeedName, feed.Workspace) }, "feed:Update", _authResult.Policies);
            if (authorizationError != null)
            {
                // The helper receives the caller's policies and the loaded feed along with the
                // error, and it builds the result that is returned for this refusal.
                return AuthorizationHelper.GetFeedJobResultForAuthorizationError(
                    _authResult.Policies,
                    _jobId,
                    feed,
                    authorizationError);
            }
            // The try begins only after every check has passed, so a rejected request never
            // changes the feed's ready flag. Once inside, the finally block restores the flag even
            // when a step returns early or throws.
            try
            {
                // The feed is flagged not ready for the whole removal and reread, and the finally
                // block below sets it back to true.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, false).ConfigureAwait(false);

                var parseVersionInfoResult = await GetPackageVersionMetadata(feed).ConfigureAwait(false);
                if (parseVersionInfoResult.HasError)
                {
                    return new FeedJobResult(_jobId, parseVersionInfoResult.ErrorMessage);
                }
                // The grouper built from the feed's own packages supplies the ids of packages that
                // it counts as duplicates, and only those ids are handed on for removal.
                var duplicatePackageIds = parseVersionInfoResult.PackagesGroupedByVersion.GetDuplicatePackageIds();
                // The removal is bound to this org id and feed id, so it works only on the feed
                // that was just checked.
                var removePackagesCommand = new RemovePackagesFromFeedCommand(_databaseSubsystem, _packageContentRepository, _authResult.Org.Id, feed.Id, duplicatePackageIds, true, false);
                var removePackagesResult = await removePackagesCommand.ExecuteAsync().ConfigureAwait(false);
                if (removePackagesResult.HasError)
                {
                    return new FeedJobResult(_jobId, removePackagesResult.ErrorMessage);
                }
                // The feed is read again so the result shows the package references left after the
                // removal, not the copy loaded before it.
                var (updatedFeed, getUpdatedFeedError) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, new[] { AuthPolicy.AdminPolicyInfo }, _feedId).ConfigureAwait(false);
                if (getUpdatedFeedError != null)
                {
                    return new FeedJobResult(_jobId, getUpdatedFeedError);
                }
                return new FeedJobResult(_jobId, updatedFeed);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, true).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Generates a feed's Package Version Dictionary
        /// </summary>
        private async Task<ParseVersionInfoResult> GetPackageVersionMetadata(FeedModel feed)
        {
            // Query packages that are currently part of the feed
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_authResult.Org.Id, feed.PackageReferences)
                                                   .ConfigureAwait(false);

            // Each package fetched for the feed's references goes into one grouper. An empty
            // reference list yields an empty grouper.
            var packageVersionDictionary = new PackageVersionGrouper();

            foreach (var package in packages)
            {
                packageVersionDictionary.AddPackage(package);
            }

            return new ParseVersionInfoResult(packageVersionDictionary);
        }
    }
}
