/*
 * Runs a job that removes the given package references from one feed. ExecuteAsync looks up the
 * feed by id and rejects it when it is missing, outside the caller's workspace or lacking
 * feed:Update permission. It then marks the feed not ready and passes the removal to
 * RemovePackagesFromFeedCommand, along with whether a package should be deleted when this was its
 * last reference. The job result carries the job id with either the error or the feed that command
 * returned.
 */
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Errors;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using System;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an operation that removes packages of a feed from a database
    /// </summary>
    /// <remarks>
    /// Note that this implements IRequestCommand and so should only be exposed via an easier method as IRequestCommand allows for
    /// reversal of the given operations.
    /// </remarks>

    public class RemovePackageReferencesRequestCommand : IRequestCommand
    {
        private readonly PackageContentRepository _packageContentRepository;
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly IEnumerable<string> _packageReferences;
        /// <summary>
        /// Forwarded to RemovePackagesFromFeedCommand, which decides whether a package whose last
        /// feed reference is removed is also deleted.
        /// </summary>
        private readonly bool _deleteIfLastReference;

        /// <summary>
        /// Note that jobId is the last parameter, although the job id is the first thing every
        /// result carries.
        /// </summary>
        internal RemovePackageReferencesRequestCommand(MongoSubsystem databaseSubsystem, PackageContentRepository packageContentRepository, AuthResult authResult, string feedId, IEnumerable<string> packageReferences, bool deleteIfLastReference, string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _packageReferences = packageReferences;
            _deleteIfLastReference = deleteIfLastReference;
        }

        /// <inheritdoc/>
        public string JobId => _jobId;

        /// <inheritdoc/>
        public async Task<JobResult> ExecuteAsync()
        {
            // Once this request has flagged the feed not ready, the finally block marks it ready again,
            // including after early returns and exceptions, so a failed removal never leaves the feed stuck busy.
            var feedMarkedNotReady = false;
            try
            {
                (var feed, var error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
                // Lookup failures, missing feeds and authorization failures all return before the
                // feed's readiness is touched.
                if (error != null)
                {
                    return new FeedJobResult(_jobId, error);
                }

                if (feed == null)
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
                }

                if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out Error workspaceValidationError))
                {
                    return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
                }
                
                // The same feed:Update permission used when importing is required for removal.
                var unauthorizedError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> {new ResourceId(feed.FeedName, feed.Workspace) }, "feed:Update", _authResult.Policies);
                

                if (unauthorizedError != null)
                {
                    return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, unauthorizedError);
                }

                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, false).ConfigureAwait(false);
                // The flag is set only after the not-ready call returns, so if that call throws,
                // the finally block does not try to mark the feed ready again.
                feedMarkedNotReady = true;
                var removePackagesCommand = new RemovePackagesFromFeedCommand(_databaseSubsystem, _packageContentRepository, _authResult.Org.Id, _feedId, _packageReferences, _deleteIfLastReference, true);
                var result = await removePackagesCommand.ExecuteAsync().ConfigureAwait(false);
                if (result.HasError)
                {
                    // The finally block marks the feed ready again before this error result
                    // reaches the caller.
                    return new FeedJobResult(_jobId, result.ErrorMessage);
                }

                // The feed from the removal command is returned as is, without re-reading it after
                // readiness is restored.
                return new FeedJobResult(_jobId, result.Feed);
            }
            finally
            {
                if (feedMarkedNotReady)
                {
                    await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, true).ConfigureAwait(false);
                }
            }
        }
    }
}
