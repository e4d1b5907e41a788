/*
 * Creates a local feed and fills it with the packages of a remote feed given by URI, reporting the
 * outcome as a FeedJobResult tagged with the job id. ExecuteAsync checks feed:Create on the
 * requested name and workspace and lists the remote package URIs. It then creates the feed with an
 * id fixed in the constructor and hands the list to ImportRemoteFeedCommand, which runs under an
 * admin-policy auth result. A failed import rolls the creation back unless the result is partial
 * and import errors are to be ignored. Once authorization passes, the feed id is marked ready on
 * every exit, whether success, error or exception.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Replicates feed given the uri
    /// </summary>
    public class ReplicateFeedRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly RepositoryReplicateFeedRequestModel _request;
        private readonly string _jobId;
        /// <summary>
        /// Generated at construction so the new feed's id is known up front. The create command
        /// receives it, and the finally block can mark it ready without relying on the create
        /// result.
        /// </summary>
        private readonly string _feedId;
        private readonly int _maxWebConnectionsPerIp;

        internal ReplicateFeedRequestCommand(MongoSubsystem databaseSubsystem,
                                             PackageContentRepository packageContentRepository,
                                             IFeedClientFactory feedClientFactory,
                                             ILogger logger,
                                             AuthResult authResult,
                                             RepositoryReplicateFeedRequestModel request,
                                             string jobId,
                                             int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _request = request;
            _jobId = jobId;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
            _feedId = _databaseSubsystem.GetId();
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
            // Authorization is checked against the target name and workspace before any remote or
            // database work, so a denied request has no side effects.
            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(_request.FeedName, _request.Workspace) },
                                                                           "feed:Create",
                                                                           _authResult.Policies);
            if (authorizationError != null)
            {
                return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
            }

            try
            {
                // The remote feed is read before anything is created, so an unreadable source
                // leaves no local feed behind.
                var (packageUris, error) = await FeedSubsystem.GetPackageUrisFromFeed(_logger, _feedClientFactory, _request.Uri).ConfigureAwait(false);
                if (error != null)
                {
                    return new FeedJobResult(_jobId, error);
                }

                var createCommand = new CreateFeedCommand(_databaseSubsystem,
                                                   _authResult.Org.Id,
                                                   _request.FeedName,
                                                   _request.Description,
                                                   _request.Platform,
                                                   _request.Workspace,
                                                   _authResult.DefaultWorkspace?.Id,
                                                   false,
                                                   null,
                                                   null,
                                                   _feedId);
                var createResult = await createCommand.ExecuteAsync().ConfigureAwait(false);
                if (createResult.HasError)
                {
                    return new FeedJobResult(_jobId, createResult.ErrorMessage);
                }

                // Creation runs with the caller's rights, but the import runs with an admin-policy
                // result derived from them.
                var adminPolicyAuthResult = AuthorizationHelper.GetAdminPolicyAuthResult(_authResult);
                var replicateFeedCommand = new ImportRemoteFeedCommand(_databaseSubsystem,
                                                                _packageContentRepository,
                                                                _feedClientFactory,
                                                                _logger,
                                                                adminPolicyAuthResult,
                                                                _request.Uri,
                                                                packageUris,
                                                                _request.ShouldOverwrite,
                                                                createResult.Feed,
                                                                _request.IgnoreImportErrors,
                                                                _maxWebConnectionsPerIp);

                var result = await replicateFeedCommand.ExecuteAsync().ConfigureAwait(false);
                // With IgnoreImportErrors set, a partial import keeps the feed and returns its
                // result as is. Without it, a partial result that has an error falls through to
                // the rollback below.
                if (result.CompletedPartially && _request.IgnoreImportErrors)
                {
                    return FeedJobResult.BuildFeedJobResult(result, _jobId);
                }

                if (result.HasError)
                {
                    // UnexecuteAsync undoes the feed creation, so a failed import does not leave a
                    // half-filled feed.
                    await createCommand.UnexecuteAsync().ConfigureAwait(false);
                }

                return FeedJobResult.BuildFeedJobResult(result, _jobId);
            }
            finally
            {
                // This runs even when the feed was never created or was rolled back, because it is
                // keyed on the id chosen in the constructor.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, true).ConfigureAwait(false);
            }
        }
    }
}
