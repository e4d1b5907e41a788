/*
 * Applies a requested change of name, description or workspace to an existing feed found by id,
 * and returns the outcome as a FeedJobResult. ExecuteAsync first checks that the caller may use
 * the feed's current workspace and holds feed:Update on it. It then clears each Set flag whose new
 * value matches the stored one. A workspace move also needs access to the new workspace,
 * feed:Create on the feed's final name there, and feed:Delete in the old location. The feed is
 * marked not ready during the write and ready again in a finally block.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Updates a feeds information given a feed name
    /// </summary>
    public class UpdateFeedRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;
        private readonly RepositoryUpdateFeedRequestModel _request;
        private readonly string _jobId;

        internal UpdateFeedRequestCommand(MongoSubsystem databaseSubsystem,
                                          AuthResult authResult,
                                          RepositoryUpdateFeedRequestModel request,
                                          string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _authResult = authResult;
            _request = request;
            _jobId = jobId;
        }

        /// <summary>
        /// Gets the job-id value assigned to the command
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Executes the command asynchronously
        /// </summary>
        /// <returns>A <see cref="FeedJobResult"/></returns>
        public async Task<JobResult> ExecuteAsync()
        {
            // The lookup runs under the admin policy; the caller's own rights are checked
            // afterwards against the feed that was found.
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _request.Id)
                                                        .ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }

            if (feed == null)
            {
                return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_request.Id));
            }

            var newWorkspace = _request.Workspace;
            var currentWorkspace = feed.Workspace;

            Error workspaceValidationError;
            // The current workspace is validated before any permission check, so a caller outside
            // it gets a workspace error rather than an authorization error.
            if (!AuthorizationHelper.ValidateWorkspace(currentWorkspace, _authResult, out workspaceValidationError))
            {
                return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
            }

            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(feed.FeedName, currentWorkspace) },
                                                                           "feed:Update",
                                                                           _authResult.Policies);
            if (authorizationError != null)
            {
                // Unlike the later checks, this error goes through a helper that also receives the
                // feed and the caller's policies.
                return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, authorizationError);
            }

            // These lines modify the request object itself, keeping a flag only for a real change
            // under ordinal comparison. A rename from "Feed" to "feed" still counts, while setting
            // the same name does not.
            _request.SetName = _request.SetName && !string.Equals(feed.FeedName, _request.FeedName, StringComparison.Ordinal);
            _request.SetDescription = _request.SetDescription && !string.Equals(feed.Description, _request.Description, StringComparison.Ordinal);
            // A null new workspace turns the move off even when SetWorkspace was requested.
            _request.SetWorkspace = _request.SetWorkspace && newWorkspace != null && !string.Equals(currentWorkspace, newWorkspace, StringComparison.Ordinal);

            if (_request.SetWorkspace)
            {
                if (!AuthorizationHelper.ValidateWorkspace(newWorkspace, _authResult, out workspaceValidationError))
                {
                    return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
                }

                // Create rights are checked on the name the feed will carry after this update,
                // which is the new name when the feed is also being renamed.
                authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(_request.SetName ? _request.FeedName : feed.FeedName, newWorkspace) },
                                                                           "feed:Create",
                                                                           _authResult.Policies);
                if (authorizationError != null)
                {
                    return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
                }

                // Moving removes the feed from its current location, so delete rights are checked
                // there under its present name.
                authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(feed.FeedName, currentWorkspace) },
                                                                           "feed:Delete",
                                                                           _authResult.Policies);
                if (authorizationError != null)
                {
                    return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
                }
            }

            try
            {
                // Readiness is turned off before the write. The finally block turns it back on at
                // every exit, including the no-change return and any exception.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _request.Id, false).ConfigureAwait(false);

                var shouldChangeFeed = (_request.SetName || _request.SetDescription) || _request.SetWorkspace;
                // With no effective change, the stored feed is returned unchanged, although its
                // ready flag has still been cycled off and on.
                if (!shouldChangeFeed)
                {
                    return new FeedJobResult(_jobId, feed);
                }

                // The URI is rebuilt from the final name and workspace, using the current values
                // for parts that are not changing, together with the caller's default workspace
                // id.
                var updatedFeed = await _databaseSubsystem.UpdateFeedInformation(_authResult.Org.Id,
                                                                  feed.Id,
                                                                  _request.SetName,
                                                                  _request.FeedName,
                                                                  FeedSubsystem.GetFeedUri(_request.SetName ? _request.FeedName : feed.FeedName, _request.SetWorkspace ? newWorkspace : currentWorkspace, _authResult.DefaultWorkspace?.Id),
                                                                  _request.SetDescription,
                                                                  _request.Description,
                                                                  _request.SetWorkspace,
                                                                  newWorkspace).ConfigureAwait(false);

                return new FeedJobResult(_jobId, updatedFeed);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _request.Id, true).ConfigureAwait(false);
            }
        }
    }
}
