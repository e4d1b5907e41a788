/*
 * Runs a job that adds packages already stored in the database, given by id, to one feed for an
 * authenticated caller. ExecuteAsync loads the feed with the admin policy and then checks the
 * caller's workspace and "feed:Update" permission against it before anything changes. The work is
 * handed to AddPackagesToFeedCommand while the feed is marked not ready. Every outcome, success or
 * error, is wrapped in a FeedJobResult that carries the job id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    public class AddPackageReferencesRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly IEnumerable<string> _packageReferences;

        internal AddPackageReferencesRequestCommand(MongoSubsystem databaseSubsystem, AuthResult authResult,
                                                    string feedId, IEnumerable<string> packageReferences, string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _packageReferences = packageReferences;
        }

        public string JobId => _jobId;

        public async Task<JobResult> ExecuteAsync()
        {
            // The lookup uses the admin policy so the feed is found whatever the caller's rights
            // are; the caller's own access is checked below against the feed that comes back.
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }

            if (feed == null)
            {
                return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out var validationError))
            {
                return new FeedJobResult(_jobId, new ErrorModel(validationError));
            }

            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                new List<ResourceId> { new ResourceId(feed.FeedName, feed.Workspace)}, "feed:Update", _authResult.Policies);
            if (authorizationError != null)
            {
                return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, authorizationError);
            }

            // The feed is marked not ready only after every check has passed, so a rejected
            // request never touches it; the finally that restores readiness covers every path
            // after this call.
            await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, ready: false).ConfigureAwait(false);
            try
            {
                // Passing true makes the helper write the feed and package references to the
                // database instead of only touching the feed timestamp.
                var addPackagesToFeedCommand = new AddPackagesToFeedCommand(_databaseSubsystem, _authResult.Org.Id,
                                                                            _feedId, _packageReferences, true);
                var addPackagesToFeedResult = await addPackagesToFeedCommand.ExecuteAsync().ConfigureAwait(false);
                if (addPackagesToFeedResult.HasError)
                {
                    return new FeedJobResult(_jobId, addPackagesToFeedResult.ErrorMessage);
                }

                if (addPackagesToFeedResult.HasIncompatiblePackages)
                {
                    // When nothing is compatible, a single no-compatible-packages error is
                    // returned. Otherwise the compatible packages are already on the feed, yet the
                    // job still reports an error listing each rejected file.
                    if (addPackagesToFeedResult.Metadata.IsEmpty)
                    {
                        return new FeedJobResult(_jobId, ErrorSubsystem.MakeNoCompatiblePackagesError(addPackagesToFeedResult.Feed));
                    }

                    var errors = new List<ErrorModel>();
                    foreach (var incompatiblePackage in addPackagesToFeedResult.Metadata.IncompatiblePackageFileNames)
                    {
                        errors.Add(ErrorSubsystem.MakeLocalIncompatiblePackageError(incompatiblePackage, addPackagesToFeedResult.Feed));
                    }

                    return new FeedJobResult(_jobId, new ErrorModel(errors));
                }

                return new FeedJobResult(_jobId, addPackagesToFeedResult.Feed);
            }
            finally
            {
                // Runs on every exit from the try, including early returns and exceptions, so a
                // failed add does not leave the feed blocked.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, ready: true).ConfigureAwait(false);
            }
        }
    }
}
