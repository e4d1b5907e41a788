/*
 * Runs a delete-feed job for the caller's organization and reports every outcome as a
 * FeedJobResult tied to the job id. ExecuteAsync loads the feed by id, then checks the caller's
 * workspace and the "feed:Delete" permission, returning early with an error result if either
 * fails. Only after those checks does it flag the feed as not ready and hand the removal to
 * RemoveFeedCommand. A local flag and a finally block set the feed ready again whenever it was
 * flagged, whatever the removal's outcome.
 */
#nullable enable
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using FeedResult = NationalInstruments.RepositoryService.WebApi.Repository.Tuples.FeedResult;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Class providing facilities for the execution of DeleteFeed request
    /// </summary>
    public class DeleteFeedRequestCommand : IRequestCommand
    {
        /// <summary>
        /// Ctor for the class
        /// </summary>
        /// <param name="databaseSubsystem"></param>
        /// <param name="packageContentRepository"></param>
        /// <param name="authResult"></param>
        /// <param name="feedId">Feed id</param>
        /// <param name="deleteUnreferencedPackages"></param>
        /// <param name="jobId">Job id</param>
        internal DeleteFeedRequestCommand(MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository, AuthResult authResult, string feedId,
            bool deleteUnreferencedPackages, string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _deleteUnreferencedPackages = deleteUnreferencedPackages;
        }

        public string JobId => _jobId;

        /// <summary>
        /// Lookup, authorization and removal failures become error results rather than exceptions;
        /// an exception from a database call still leaves the method, after the finally block has
        /// run.
        /// </summary>
        public async Task<JobResult> ExecuteAsync()
        {
            // Set only once the ready flag has been cleared, so an early return such as a
            // not-found feed makes the finally block skip the database write.
            var feedMarkedNotReady = false;
            try
            {
                // The lookup is given the admin policy info rather than the caller's policies; the
                // caller's own policies are checked further down for "feed:Delete".
                var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(
                    _authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo}, _feedId).ConfigureAwait(false);
                if (error != null)
                {
                    return new FeedJobResult(_jobId, error);
                }

                if (feed == null) // Feed not found
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
                }

                // not authorized
                if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace!, _authResult, out var workspaceValidationError))
                {
                    return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
                }

                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                    new List<ResourceId> {new ResourceId(feed.FeedName, feed.Workspace)},
                    "feed:Delete",
                    _authResult.Policies);
                if (authorizationError != null)
                {
                    return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
                }

                // The flag is set to true right after this call, so even if RemoveFeedCommand
                // throws, the finally block sets the feed ready again.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, false)
                    .ConfigureAwait(false);
                feedMarkedNotReady = true;
                var removeFeedCommand = new RemoveFeedCommand(_databaseSubsystem, _packageContentRepository,
                    _authResult.Org.Id, feed, _deleteUnreferencedPackages);
                FeedResult result = await removeFeedCommand.ExecuteAsync().ConfigureAwait(false);

                if (result.HasError)
                {
                    return new FeedJobResult(_jobId, result.ErrorMessage);
                }

                // On success the result carries the feed model that was loaded before the removal
                // ran.
                return new FeedJobResult(_jobId, feed);
            }
            finally
            {
                // Runs after success, after an error result and after an exception alike, as long
                // as the feed was flagged not ready.
                if (feedMarkedNotReady)
                {
                    await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, true)
                        .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Assigned once in the constructor and read by ExecuteAsync.
        /// </summary>
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly AuthResult _authResult;

        private readonly string _jobId;
        private readonly string _feedId;
        private readonly bool _deleteUnreferencedPackages;
    }
}
