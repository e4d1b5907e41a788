/*
 * Checks a feed name and platform, builds a FeedModel and inserts it into the database. The
 * inserted model is kept so that UnexecuteAsync can delete it. The platform is normalized before
 * it is stored. Null package sources and null removed packages become empty lists, and package
 * references always start empty. UnexecuteAsync does nothing when validation failed, because no
 * model was recorded.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    internal class CreateFeedCommand : IHelperCommand<CreateFeedResult> 
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly string _orgId;
        private readonly string _name;
        private readonly string _description;
        private readonly string _platform;
        private readonly bool _ready;
        private readonly List<string> _packageSources;
        private readonly List<PackageClassIdentifierModel> _removedPackages;
        private readonly string _feedId;
        private readonly string _workspace;
        private readonly string _defaultWorkspace;
        /// <summary>
        /// This is null until CreateNewFeed has passed validation, and UnexecuteAsync relies on
        /// that to decide whether there is anything to delete.
        /// </summary>
        private FeedModel _createdFeed;

        internal CreateFeedCommand(
            MongoSubsystem databaseSubsystem,
            string orgId,
            string name,
            string description,
            string platform,
            string workspace,
            string defaultWorkspace,
            bool ready,
            List<string> packageSources,
            List<PackageClassIdentifierModel> removedPackages,
            string feedId
            )
        {
            _databaseSubsystem = databaseSubsystem;
            _orgId = orgId;
            _name = name;
            _platform = platform;
            _description = description;
            _ready = ready;
            _packageSources = packageSources;
            _removedPackages = removedPackages;
            _feedId = feedId;
            _workspace = workspace;
            _defaultWorkspace = defaultWorkspace;
        }

        public async Task<CreateFeedResult> ExecuteAsync()
        {
            var createResult = await CreateNewFeed(_orgId, _name, _description, _platform, _workspace, _ready, _packageSources, _removedPackages, _feedId).ConfigureAwait(false);
            if (createResult.HasError)
            {
                return new CreateFeedResult(createResult.ErrorMessage);
            }
            return new CreateFeedResult(createResult.Feed);
        }

        private async Task<CreateFeedResult> CreateNewFeed(string orgId, string feedName, string description, string platform, string workspace, bool ready, List<string> packageSources, List<PackageClassIdentifierModel> removedPackages, string feedId)
        {
            // The name is checked before the platform, so a request with both a bad name and a bad
            // platform reports only the name error.
            var validationError = FeedSubsystem.ValidateName(feedName);
            if (validationError != null)
            {
                return new CreateFeedResult(validationError);
            }
            if (!FeedSubsystem.ValidatePlatform(platform))
            {
                return new CreateFeedResult(ErrorSubsystem.MakeInvalidPlatformError(platform));
            }
            // Normalization happens only after the platform has passed validation, and the stored
            // feed carries the normalized form.
            platform = FeedSubsystem.NormalizePlatform(platform);
            // The Uri is computed from the feed name, the workspace and the default workspace id.
            // References start empty even for a clone, whose packages are added afterwards by
            // another command.
            var feed = new FeedModel
            {
                Id = feedId,
                OrgId = orgId,
                FeedName = feedName,
                Description = description,
                Platform = platform,
                Workspace = workspace,
                Uri = FeedSubsystem.GetFeedUri(feedName, workspace, _defaultWorkspace),
                LastUpdated = DateTime.UtcNow,
                PackageReferences = new List<string>(),
                PackageSources = packageSources ?? new List<string>(),
                RemovedPackages = removedPackages ?? new List<PackageClassIdentifierModel>(),
                Ready = ready
            };
            // The model is recorded before the insert. If InsertFeed throws, UnexecuteAsync will
            // still try to delete that id.
            _createdFeed = feed;
            await _databaseSubsystem.InsertFeed(feed).ConfigureAwait(false);
            return new CreateFeedResult(feed);
        }

        public async Task<ErrorModel> UnexecuteAsync()
        {
            // Rollback deletes by org id and the recorded feed id, and it returns null in every
            // case.
            if (_createdFeed != null)
            {
                await _databaseSubsystem.DeleteFeed(_orgId, _createdFeed.Id).ConfigureAwait(false);
            }
            return null;
        }
    }
}
