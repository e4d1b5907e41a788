/*
 * Runs a delete-package job for the caller's organization and reports the outcome as a
 * SimpleJobResult tied to the job id. ExecuteAsync loads the package and passes it to
 * DeletePackage, which returns null on success or the first error it meets. A package that no feed
 * references is deleted directly. A referenced package is refused unless auto-removal was
 * requested. With auto-removal, every referencing feed must pass workspace validation and the
 * "feed:Update" check before the package is removed from each feed through
 * RemovePackagesFromFeedCommand.
 */
#nullable enable
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Class providing facilities for the execution of DeletePackage request
    /// </summary>
    public class DeletePackageRequestCommand : IRequestCommand
    {
        /// <summary>
        /// Ctor for the class
        /// </summary>
        /// <param name="databaseSubsystem"></param>
        /// <param name="packageContentRepository"></param>
        /// <param name="authResult"></param>
        /// <param name="packageId">Package id</param>
        /// <param name="autoRemoveReferences">True when we have to auto remove the package from the feed</param>
        /// <param name="jobId">Job id</param>
        internal DeletePackageRequestCommand(MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository, AuthResult authResult, string packageId,
            bool autoRemoveReferences, string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _authResult = authResult;
            _jobId = jobId;
            _packageId = packageId;
            _autoRemoveReferences = autoRemoveReferences;
        }

        public string JobId => _jobId;

        /// <summary>
        /// A null from DeletePackage means success, so it yields a result with no error.
        /// </summary>
        public async Task<JobResult> ExecuteAsync()
        {
            var package = await _databaseSubsystem.GetPackageByIdAsync(
                _authResult.Org!.Id, _packageId).ConfigureAwait(false);
            if (package == null) // Package not found.
            {
                return new SimpleJobResult(_jobId, ErrorSubsystem
                    .MakePackageWithIdNotFoundError(_packageId));
            }

            var error = await DeletePackage(package).ConfigureAwait(false);
            if (error != null)
            {
                return new SimpleJobResult(_jobId, error);
            }

            return new SimpleJobResult(_jobId);
        }

        /// <summary>
        /// Returns at the first failure; the method does nothing to undo removals already made for
        /// feeds handled earlier in the loop.
        /// </summary>
        private async Task<ErrorModel?> DeletePackage(PackageModel package)
        {
            // Is this package still referenced on some feeds ?
            if (package.FeedReferences!.Count > 0)
            {
                // Without auto-removal, any feed reference at all, even one, makes the deletion
                // fail with an in-use error.
                if (!_autoRemoveReferences)
                {
                    return ErrorSubsystem.MakeCannotDeletePackageInUseError(package);
                }

                // The feeds are looked up with the admin policy info; the caller's rights are
                // enforced by the workspace and "feed:Update" checks that follow.
                var (feeds, error) = await _databaseSubsystem
                    .GetFeedsByIdAsync(_authResult.Org!.Id, new []{AuthPolicy.AdminPolicyInfo}, package.FeedReferences!)
                    .ConfigureAwait(false);
                if (error != null)
                {
                    return error;
                }

                // Every feed is validated and collected before any removal starts, so
                // authorization is all-or-nothing. For example, with two referencing feeds whose
                // second workspace fails validation, the method returns before either feed is
                // changed.
                var resourcesIds = new List<ResourceId>();
                foreach (var feedModel in feeds!)
                {
                    // not authorized
                    if (!AuthorizationHelper.ValidateWorkspace(feedModel.Workspace!, _authResult,
                        out var workspaceValidationError))
                    {
                        return new ErrorModel(workspaceValidationError);
                    }

                    resourcesIds.Add(new ResourceId(feedModel.FeedName, feedModel.Workspace));
                }

                // Deleting a referenced package needs update rights on every referencing feed,
                // checked here in a single call over the collected resource ids.
                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                    resourcesIds,
                    "feed:Update",
                    _authResult.Policies);
                if (authorizationError != null)
                {
                    return new ErrorModel(authorizationError);
                }

                // This single-id list is built once and passed unchanged to the removal command
                // for each feed.
                var packageIdList = new List<string> {package.Id!};
                foreach (var feedModel in feeds)
                {
                    // In this branch the package is handled only through this per-feed command;
                    // the direct delete below runs only when the package had no feed references.
                    var removePackagesFromFeedCommand = new RemovePackagesFromFeedCommand(_databaseSubsystem,
                        _packageContentRepository, _authResult.Org.Id, feedModel.Id!, packageIdList, true,
                        false);
                    var removeResult = await removePackagesFromFeedCommand.ExecuteAsync().ConfigureAwait(false);
                    if (removeResult.HasError)
                    {
                        return removeResult.ErrorMessage;
                    }
                }
            }
            else
            {
                // Reached only when FeedReferences is empty, so no feed authorization check
                // applies here.
                await _databaseSubsystem.DeletePackageByIdAsync(_authResult.Org!.Id, package.Id!).ConfigureAwait(false);
            }

            return null;
        }

        /// <summary>
        /// Assigned once in the constructor; the org id from _authResult scopes every database
        /// call.
        /// </summary>
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly AuthResult _authResult;

        private readonly string _jobId;
        private readonly string _packageId;
        private readonly bool _autoRemoveReferences;
    }
}
