/*
 * Replicates the feeds behind a store item into local feeds, either one local feed per store feed
 * or a single feed holding them all. ExecuteAsync checks feed:Create once against the requested
 * name and workspace, then branches on the request's Split flag. Both branches fetch the store
 * item's feed descriptors and pass them to ReplicateStoreItemFeeds. That method creates a
 * "windows" feed listing the source URIs, gathers every package URI from those sources, and
 * imports them under an admin-policy auth result. It rolls the feed back if reading or importing
 * fails, and marks the feed ready in its finally block only when the feed survives.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Replicates the feeds of a store item
    /// </summary>
    public class ReplicateStoreItemRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly StoreApiClient _storeApiClient;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly RepositoryReplicateStoreItemRequestModel _request;
        private readonly string _jobId;
        private readonly int _maxWebConnectionsPerIp;

        internal ReplicateStoreItemRequestCommand(MongoSubsystem databaseSubsystem,
                                                  PackageContentRepository packageContentRepository,
                                                  IFeedClientFactory feedClientFactory,
                                                  StoreApiClient storeApiClient,
                                                  ILogger logger,
                                                  AuthResult authResult,
                                                  RepositoryReplicateStoreItemRequestModel request,
                                                  string jobId,
                                                  int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _storeApiClient = storeApiClient;
            _logger = logger;
            _authResult = authResult;
            _request = request;
            _jobId = jobId;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        /// <summary>
        /// Gets the job-id value assigned to the command
        /// </summary>
        public string JobId => _jobId;

        /// <summary>
        /// Executes the command asynchronously
        /// </summary>
        /// <returns>A <see cref="JobResult"/></returns>
        public async Task<JobResult> ExecuteAsync()
        {
            // This single check covers both branches; in the split branch, the feeds are named
            // after the descriptors rather than the requested FeedName.
            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new[] { new ResourceId(_request.FeedName, _request.Workspace) },
                                                                           "feed:Create",
                                                                           _authResult.Policies);
            if (authorizationError != null)
            {
                return new FeedJobResult(_jobId, new ErrorModel(authorizationError));
            }

            if (_request.Split)
            {
                // The split path returns a FeedsJobResult listing many feeds, while the merged
                // path returns a FeedJobResult for one feed.
                return await ReplicateSplitStoreItem().ConfigureAwait(false);
            }

            return await ReplicateMergedStoreItem().ConfigureAwait(false);
        }

        /// <summary>
        /// Executes the command asynchronously to replicate a Store Item as multiple feeds
        /// </summary>
        /// <returns>A <see cref="FeedsJobResult"/></returns>
        public async Task<FeedsJobResult> ReplicateSplitStoreItem()
        {
            // Collects one feed per descriptor, in descriptor order.
            var createdFeeds = new List<FeedModel>();
            var (descriptors, error) = await _storeApiClient.GetStoreItemFeeds(_request.StoreItemId,
                                                                               _request.DownloadItemVersion,
                                                                               _request.StoreItemInstallerGuid).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedsJobResult(_jobId, error);
            }

            foreach (var feed in descriptors)
            {
                // Each descriptor's package name becomes the feed name, so a.b.c turns into a-b-c.
                string feedName = GetValidFeedName(feed.FeedPackageName);
                string feedDescription = $"Part of the {feed.StoreItemProductName} store item." +
                    $" The full package name of this feed was {feed.FeedPackageName}";

                // Each call gets a one-element descriptor array, so every store feed becomes its
                // own local feed with its own rollback.
                var replicateResult = await ReplicateStoreItemFeeds(feedName, feedDescription, _request.Workspace,
                    new[] { feed }).ConfigureAwait(false);

                if (replicateResult.HasError)
                {
                    // The loop stops at the first failure and returns only the error. Feeds
                    // created for earlier descriptors stay in place and are not listed in the
                    // result.
                    return new FeedsJobResult(_jobId, replicateResult.ErrorMessage);
                }

                createdFeeds.Add(replicateResult.Feed);
            }

            return new FeedsJobResult(_jobId, createdFeeds);
        }

        /// <summary>
        /// Executes the command asynchronously to replicate a Store Item as a merged feed
        /// </summary>
        /// <returns>A <see cref="FeedJobResult"/></returns>
        public async Task<FeedJobResult> ReplicateMergedStoreItem()
        {
            var (descriptors, error) = await _storeApiClient.GetStoreItemFeeds(_request.StoreItemId,
                                                                               _request.DownloadItemVersion,
                                                                               _request.StoreItemInstallerGuid).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }

            // The merged feed takes the request's own name and description and imports from all
            // descriptors together.
            var replicateStoreItemResult = await ReplicateStoreItemFeeds(_request.FeedName,
                _request.Description, _request.Workspace, descriptors).ConfigureAwait(false);

            if (replicateStoreItemResult.HasError)
            {
                return new FeedJobResult(_jobId, replicateStoreItemResult.ErrorMessage);
            }

            return new FeedJobResult(_jobId, replicateStoreItemResult.Feed);
        }

        private async Task<FeedResult> ReplicateStoreItemFeeds(string feedName, string feedDescription, string workspace,
            IEnumerable<StoreItemFeedDescriptor> feeds)
        {
            // Holds a feed only while that feed is meant to remain; the finally block uses it to
            // decide whether to mark a feed ready.
            FeedModel createdFeed = null;

            try
            {
                // The source feed URIs are passed to the creation, and a fresh id is generated on
                // each call, so in split mode every feed gets a distinct id.
                var createCommand = new CreateFeedCommand(_databaseSubsystem,
                                                          _authResult.Org.Id,
                                                          feedName,
                                                          feedDescription,
                                                          "windows",
                                                          workspace,
                                                          _authResult.DefaultWorkspace?.Id,
                                                          false,
                                                          feeds.Select(t => t.FeedUri).ToList(),
                                                          null,
                                                          _databaseSubsystem.GetId());
                var createResult = await createCommand.ExecuteAsync().ConfigureAwait(false);
                if (createResult.HasError)
                {
                    return new FeedResult(createResult.ErrorMessage);
                }

                // From here on, leaving the method by a return or an exception marks this feed
                // ready, unless a rollback clears it first.
                createdFeed = createResult.Feed;

                // If any source feed cannot be read, the created feed is rolled back and no
                // packages are imported.
                var (packageUris, feedDownloadError) =
                    await GetPackageUrisFromFeeds(feeds.Select(t => t.FeedUri)).ConfigureAwait(false);
                if (feedDownloadError != null)
                {
                    // After rollback, createdFeed is cleared so the finally block does not mark a
                    // removed feed ready.
                    await createCommand.UnexecuteAsync().ConfigureAwait(false);
                    createdFeed = null;
                    return new FeedResult(feedDownloadError);
                }

                var adminPolicyAuthResult = AuthorizationHelper.GetAdminPolicyAuthResult(_authResult);
                // No single source URI is given, and IgnoreImportErrors is passed as false here
                // whatever the request says, so any error in the import result triggers the
                // rollback below.
                var importRemoteFeedCommand = new ImportRemoteFeedCommand(_databaseSubsystem,
                    _packageContentRepository,
                    _feedClientFactory,
                    _logger,
                    adminPolicyAuthResult,
                    null,
                    packageUris,
                    _request.ShouldOverwrite,
                    createResult.Feed,
                    false,
                    _maxWebConnectionsPerIp);

                var importResult = await importRemoteFeedCommand.ExecuteAsync().ConfigureAwait(false);
                if (importResult.HasError)
                {
                    await createCommand.UnexecuteAsync().ConfigureAwait(false);
                    createdFeed = null;
                    return new FeedResult(importResult.ErrorMessage);
                }

                // Returns the import's feed once the import has succeeded.
                return new FeedResult(importResult.Feed);
            }
            finally
            {
                if (createdFeed != null)
                {
                    await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, createdFeed.Id, true)
                    .ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Package URIs from all sources are concatenated in source order without removing
        /// duplicates, and an empty source list yields an empty list.
        /// </summary>
        private async Task<(IEnumerable<string>, ErrorModel)> GetPackageUrisFromFeeds(IEnumerable<string> feedUris)
        {
            var result = new List<string>();

            foreach (var feedUri in feedUris)
            {
                var (descriptors, error) = await FeedSubsystem.GetRemotePackageImportDescriptors(_logger,
                    _feedClientFactory,
                    feedUri);

                if (error != null)
                {
                    // The first unreadable source ends the loop, and URIs gathered from earlier
                    // sources are discarded.
                    return (null, error);
                }

                result.AddRange(descriptors.Select(d => d.PackageUri));
            }

            return (result, null);
        }

        /// <summary>
        /// Dots are replaced with dashes. If the result still fails FeedSubsystem.ValidateName, the
        /// method falls back to a random GUID string, and the feed's name then no longer resembles
        /// the package name.
        /// </summary>
        private static string GetValidFeedName(string name)
        {
            string result = name.Replace(".", "-");
            if (FeedSubsystem.ValidateName(result) != null)
            {
                result = Guid.NewGuid().ToString();
            }

            return result;
        }
    }
}
