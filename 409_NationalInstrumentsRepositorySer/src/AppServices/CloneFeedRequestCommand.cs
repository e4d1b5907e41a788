/*
 * Creates a new feed from an existing one, with a new name, description and workspace. The copy
 * takes the source's platform, package sources, removed packages and package references. The new
 * feed's id is fixed when the command is constructed, so the finally block in ExecuteAsync can
 * mark that id ready whether or not a feed was created. CloneFeed reads the source with the
 * caller's policies and inserts a not-ready feed through CreateFeedCommand. When the source has
 * references, it then attaches them through AddPackagesToFeedCommand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.SystemLink.Auth;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an asynchronous command to clone a feed.
    /// </summary>
    public class CloneFeedRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _newFeedId;
        private readonly string _feedId;
        private readonly string _feedName;
        private readonly string _description;
        private readonly string _workspace;

        internal CloneFeedRequestCommand(
            MongoSubsystem databaseSubsystem,
            AuthResult authResult,
            string feedId,
            string feedName,
            string description,
            string workspace,
            string jobId)
        {
            _databaseSubsystem = databaseSubsystem;
            _authResult = authResult;
            _jobId = jobId;
            // The id is drawn once, at construction, so CreateFeedCommand and the finally block in
            // ExecuteAsync both use the same value.
            _newFeedId = _databaseSubsystem.GetId();
            _feedId = feedId;
            _feedName = feedName;
            _description = description;
            _workspace = workspace;
        }

        /// <summary>
        /// Job ID
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Executes the asynchronous feed clone operation.
        /// </summary>
        /// <returns>Created and cloned empty feed</returns>
        public async Task<JobResult> ExecuteAsync()
        {
            // The authorization check sits inside the try, so SetFeedReadyAsync runs for
            // _newFeedId even when the request is refused and nothing was inserted under that id.
            try
            {
                // Permission is checked for creating the new name in the target workspace. The
                // source feed is gated only by being found with the caller's policies in
                // CloneFeed.
                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(_feedName, _workspace) }, "feed:Create", _authResult.Policies);
                if (authorizationError != null)
                {
                    return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
                }
                var cloneFeedResult = await CloneFeed().ConfigureAwait(false);
                if (cloneFeedResult.HasError)
                {
                    return new FeedJobResult(_jobId, cloneFeedResult.ErrorMessage);
                }
                return new FeedJobResult(_jobId, cloneFeedResult.Feed);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _newFeedId, true).ConfigureAwait(false);
            }
        }

        private async Task<CreateFeedResult> CloneFeed()
        {
            var (existingFeed, error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, _authResult.Policies, _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new CreateFeedResult(error);
            }
            if (existingFeed == null)
            {
                return new CreateFeedResult(ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }
            // The feed is created with ready set to false and carries over the source's package
            // sources and removed packages. DefaultWorkspace may be null, and then a null default
            // workspace id is passed.
            var createFeedCommand = new CreateFeedCommand(_databaseSubsystem, _authResult.Org.Id, _feedName, _description, existingFeed.Platform, _workspace, _authResult.DefaultWorkspace?.Id, false, existingFeed.PackageSources, existingFeed.RemovedPackages, _newFeedId);
            var createResult = await createFeedCommand.ExecuteAsync().ConfigureAwait(false);
            if (createResult.HasError)
            {
                return new CreateFeedResult(createResult.ErrorMessage);
            }
            // A source with no package references skips the add step, and the freshly created feed
            // is returned as it is.
            if (existingFeed.PackageReferences.Any())
            {
                // The references are added with addToDatabase set to true, and the result of this
                // add command, not createResult, supplies the returned feed.
                var addPackagesCommand = new AddPackagesToFeedCommand(_databaseSubsystem, _authResult.Org.Id, createResult.Feed.Id, existingFeed.PackageReferences, addToDatabase: true);
                var addPackagesResult = await addPackagesCommand.ExecuteAsync().ConfigureAwait(false);
                if (addPackagesResult.HasError)
                {
                    // If adding packages fails, the error is returned here. The feed that
                    // CreateFeedCommand already inserted is not deleted in this method.
                    return new CreateFeedResult(addPackagesResult.ErrorMessage);
                }
                return new CreateFeedResult(addPackagesResult.Feed);
            }
            return new CreateFeedResult(createResult.Feed);
        }
    }
}
