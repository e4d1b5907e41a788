/*
 * Creates an empty feed as a job, once the caller passes the "feed:Create" check for the requested
 * name and workspace. The feed id is fixed at construction. The feed is inserted not ready, with
 * no package sources and no removed packages, through CreateFeedCommand. The finally block then
 * marks that id ready, whatever the outcome.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.SystemLink.Auth;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an asynchronous command to create a feed.
    /// </summary>
    internal class CreateFeedRequestCommand : IRequestCommand
    {
        private readonly AuthResult _authResult;
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly string _feedName;
        private readonly string _description;
        private readonly string _platform;
        private readonly string _workspace;

        internal CreateFeedRequestCommand(
            MongoSubsystem databaseSubsystem,
            AuthResult authResult,
            string feedName,
            string description,
            string platform,
            string workspace,
            string jobId)
        {
            _authResult = authResult;
            _databaseSubsystem = databaseSubsystem;
            _jobId = jobId;
            // The id is drawn here so that the insert and the finally block refer to the same
            // feed.
            _feedId = databaseSubsystem.GetId();
            _feedName = feedName;
            _description = description;
            _platform = platform;
            _workspace = workspace;
        }

        /// <summary>
        /// Job ID
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Executes the feed creation command.
        /// </summary>
        /// <returns>Created empty feed</returns>
        public async Task<JobResult> ExecuteAsync()
        {
            // The try also wraps the authorization check, so SetFeedReadyAsync runs for _feedId
            // even when the request is refused before any insert.
            try
            {
                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(_feedName, _workspace) }, "feed:Create", _authResult.Policies);
                if (authorizationError != null)
                {
                    return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
                }
                // The two null arguments become empty lists inside CreateFeedCommand, and ready is
                // false, so the feed stays not ready until the finally block runs.
                var createFeedCommand = new CreateFeedCommand(_databaseSubsystem, _authResult.Org.Id, _feedName, _description, _platform, _workspace, _authResult.DefaultWorkspace?.Id, false, null, null, _feedId);
                var createResult = await createFeedCommand.ExecuteAsync().ConfigureAwait(false);
                if (createResult.HasError)
                {
                    return new FeedJobResult(_jobId, createResult.ErrorMessage);
                }
                return new FeedJobResult(_jobId, createResult.Feed);
            }
            finally
            {
                // This turns the ready flag on after creation. The update is attempted on both the
                // success path and the error path.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, true).ConfigureAwait(false);
            }
        }
    }
}
