/*
 * Runs a job that fills an existing feed with the packages of one or more store items.
 * ExecuteAsync loads the feed by id, checks the caller's workspace and feed:Update permission,
 * marks the feed not ready and calls ImportStoreItems. ImportStoreItems resolves each store item
 * to its feed URIs through the store API client, collects the package URIs those feeds list, and
 * hands them to ImportRemoteFeedCommand to import into the feed. It then records the store item
 * feed URIs as package sources and reads the feed again for the result. Each failure a step
 * reports is returned as a FeedJobResult carrying the job id.
 */
#nullable enable
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using System;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Represents an operation that imports packages from Feed File Descriptor in the StoreItems and then adds all packages from the
    /// Feed File Descriptor to the destination feed given. Packages that cannot be added will be recorded as errors and the enumerator returned will be transparent to
    /// IEnumerator, only producing the packages that were successfully added.
    /// </summary>
    /// <remarks>
    /// Note that this implements IRequestCommand and so should only be exposed via an easier method as IHelperCommand allows for
    /// reversal of the given operations that could give users access to unauthorized feeds.
    /// </remarks>
    public class ImportStoreItemsRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly StoreApiClient _storeApiClient;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        /// <summary>
        /// Descriptors in the request shape; ImportStoreItems converts each one with
        /// ToStoreItemDescriptor before querying the store.
        /// </summary>
        private readonly List<StoreItemDescriptorModel> _storeItemDescriptors;
        private readonly bool _shouldOverwrite;
        private readonly int _maxWebConnectionsPerIp;

        /// <summary>
        /// Arguments are stored as given and nothing is checked here; all lookups and validation
        /// wait until ExecuteAsync runs.
        /// </summary>
        internal ImportStoreItemsRequestCommand(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository,
            IFeedClientFactory feedClientFactory,
            StoreApiClient storeApiClient,
            ILogger logger,
            AuthResult authResult,
            string feedId,
            List<StoreItemDescriptorModel> storeItemDescriptors,
            bool shouldOverwrite,
            string jobId,
            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _storeApiClient = storeApiClient;
            _logger = logger;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _storeItemDescriptors = storeItemDescriptors;
            _shouldOverwrite = shouldOverwrite;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        /// <inheritdoc/>
        public string JobId => _jobId;

        /// <inheritdoc/>
        public async Task<JobResult> ExecuteAsync()
        {
            // The finally block marks the feed ready again once this job has marked it not ready,
            // including after import errors and exceptions.
            var feedMarkedNotReady = false;
            try
            {
                (var feed, var error) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);
                // A failed lookup returns before the feed is marked not ready, so the finally
                // block has nothing to undo on this path.
                if (error != null)
                {
                    return new FeedJobResult(_jobId, error);
                }

                if (feed == null)
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
                }

                // The workspace check runs before the permission check, so a feed outside the
                // caller's workspace is rejected with the workspace error even if the policies
                // would allow the update.
                if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out Error workspaceValidationError))
                {
                    return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
                }

                // The caller needs feed:Update on the resource formed from the feed's name and
                // workspace.
                var unauthorizedError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId> { new ResourceId(feed.FeedName, feed.Workspace) }, "feed:Update", _authResult.Policies);

                if (unauthorizedError != null)
                {
                    return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, unauthorizedError);
                }

                // The flag is set before the database call, so the finally block also tries to
                // restore readiness if SetFeedReadyAsync itself throws.
                feedMarkedNotReady = true;
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, false).ConfigureAwait(false);
                var importResult = await ImportStoreItems(feed).ConfigureAwait(false);
                if (importResult.HasError)
                {
                    // The error result is built first, and the finally block then marks the feed
                    // ready before the caller sees it.
                    return new FeedJobResult(_jobId, importResult.ErrorMessage);
                }
                if (importResult.Feed != null)
                {
                    // The returned feed was re-read while still marked not ready, so its Ready
                    // flag is set to match the state the finally block restores in the database.
                    importResult.Feed.Ready = true;
                }
                return new FeedJobResult(_jobId, importResult.Feed);
            }
            finally
            {
                if (feedMarkedNotReady)
                {
                    await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _feedId, true).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Runs the import in four dependent steps: store item feeds, their package URIs, the
        /// package import, then recording package sources. Each step stops the chain on its first
        /// error.
        /// </summary>
        private async Task<FeedResult> ImportStoreItems(FeedModel feed)
        {
            (var storeItemFeedUris, var error) = await GetStoreItemFeeds(_storeItemDescriptors.Select(descriptor => descriptor.ToStoreItemDescriptor()).ToList()).ConfigureAwait(false);
            // When error is null, storeItemFeedUris is non-null, which the null-forgiving operator
            // on the next call relies on.
            if (error != null)
            {
                return new FeedResult(error);
            }

            (var packageUris, var feedDownloadError) = await GetPackageUrisFromFeeds(storeItemFeedUris!).ConfigureAwait(false);
            if (feedDownloadError != null)
            {
                return new FeedResult(feedDownloadError);
            }

            // With no source feed URI and ignoreImportErrors false, any import error, including a
            // partial one, makes ImportRemoteFeedCommand undo the imported packages and return
            // only the error.
            var importRemoteFeedCommand = new ImportRemoteFeedCommand(_databaseSubsystem,
                _packageContentRepository, _feedClientFactory, _logger, _authResult, null,
                packageUris, _shouldOverwrite, feed, false, _maxWebConnectionsPerIp);

            var importRemoteFeedResult = await importRemoteFeedCommand.ExecuteAsync().ConfigureAwait(false);
            if (importRemoteFeedResult.HasError)
            {
                return new FeedResult(importRemoteFeedResult.ErrorMessage);
            }

            // Package sources are recorded only after the import succeeded, so a failed import
            // leaves the feed's source list unchanged.
            await _databaseSubsystem.AddToFeedPackageSources(_authResult.Org.Id, feed.Uri, storeItemFeedUris!).ConfigureAwait(false);

            (var updatedFeed, var getUpdatedFeedError) = await _databaseSubsystem.GetFeedByIdAsync(_authResult.Org.Id, AuthPolicy.AdminPolicyInfo, _feedId).ConfigureAwait(false);

            // The feed is read again so the result includes the packages and sources just added.
            if (getUpdatedFeedError != null)
            {
                return new FeedResult(getUpdatedFeedError);
            }

            if (updatedFeed == null)
            {
                return new FeedResult(ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            return new FeedResult(updatedFeed);
        }

        /// <summary>
        /// Package URIs go into a set, so a package listed by two store item feeds is imported
        /// once. An error on any feed discards the URIs gathered so far and returns only that
        /// error.
        /// </summary>
        private async Task<(IEnumerable<string>?, ErrorModel?)> GetPackageUrisFromFeeds(IEnumerable<string> feedUris)
        {
            var result = new HashSet<string>();
            foreach (string feedUri in feedUris)
            {
                (var descriptors, var error) = await FeedSubsystem.GetRemotePackageImportDescriptors(_logger, _feedClientFactory, feedUri);
                if (error != null)
                {
                    return (null, error);
                }

                // The descriptors are non-null here because the error check above returned
                // otherwise.
                foreach (var descriptor in descriptors!)
                {
                    result.Add(descriptor.PackageUri);
                }
            }

            return (result, null);
        }

        /// <summary>
        /// Feed URIs are collected into a set, so two store items that share a feed produce one
        /// entry. An empty descriptor list yields an empty set, and the import then runs with no
        /// packages.
        /// </summary>
        private async Task<(IEnumerable<string>? feedUris, ErrorModel? error)> GetStoreItemFeeds(IEnumerable<StoreItemDescriptor> storeItemDescriptors)
        {
            var storeItemFeeds = new HashSet<string>();
            foreach (var descriptor in storeItemDescriptors)
            {
                (var result, var error) = await _storeApiClient.GetStoreItemFeeds(descriptor.StoreItemId, descriptor.DownloadItemVersion, descriptor.StoreItemInstallerGuid).ConfigureAwait(false);
                if (error != null)
                {
                    // The first store API error ends the loop; feeds already found for earlier
                    // descriptors are dropped.
                    return (null, error);
                }

                foreach (var feed in result!)
                {
                    storeItemFeeds.Add(feed.FeedUri);
                }
            }

            return (storeItemFeeds, null);
        }
    }
}
