/*
 * Imports packages into a target feed from remote feeds given by URI and from existing feeds given
 * by id, run as a job that returns a FeedJobResult. ExecuteAsync loads the target feed, checks its
 * workspace and the caller's feed:Update right, marks it not ready, then runs the URI import
 * before the id import and re-reads the feed for the result. The URI path reads each remote index,
 * collects package URIs, downloads them through ImportPackagesCommand and links them with
 * AddPackagesToFeedCommand, undoing the download when linking fails. The id path reads source
 * feeds from the database, splits their packages by platform compatibility and links only the
 * compatible ones. The ignoreImportErrors flag decides whether a failing source stops the job or
 * is collected into a partial result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Holds every input in readonly fields set by the constructor; ExecuteAsync and its helpers
    /// read them and keep no other state between calls.
    /// </summary>
    public class ImportFeedsRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentSubsystem;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        /// <summary>
        /// Supplies the org id for every database call and the policies checked against the target
        /// feed.
        /// </summary>
        private readonly AuthResult _authResult;

        /// <summary>
        /// Echoed into every FeedJobResult that ExecuteAsync returns, success or error.
        /// </summary>
        private readonly string _jobId;
        /// <summary>
        /// Feed that receives the packages; it is flagged not ready while the job runs.
        /// </summary>
        private readonly string _targetFeedId;
        private readonly IEnumerable<string> _feedIds;
        private readonly IEnumerable<string> _feedUris;
        /// <summary>
        /// When set, source packages are passed through GetLatestVersionsOfUniquePackages against
        /// the destination's packages, and a source for which that yields nothing adds no packages.
        /// </summary>
        private readonly bool _shouldCleanSourceFeeds;
        private readonly bool _shouldOverwrite;
        /// <summary>
        /// When set, a failing source is recorded and skipped instead of ending the import, and a
        /// result with errors can still carry the updated feed.
        /// </summary>
        private readonly bool _ignoreImportErrors;
        private readonly string _feedId;
        /// <summary>
        /// Passed on to ImportPackagesCommand for the remote downloads.
        /// </summary>
        private readonly int _maxWebConnectionsPerIp;

        internal ImportFeedsRequestCommand(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentSubsystem,
            IFeedClientFactory feedClientFactory,
            ILogger logger,
            AuthResult authResult,
            string feedId,
            IEnumerable<string> feedIds,
            IEnumerable<string> feedUris,
            bool shouldCleanSourceFeeds,
            bool shouldOverwrite,
            bool ignoreImportErrors,
            string jobId,
            string targetFeedId,
            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentSubsystem = packageContentSubsystem;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;

            _jobId = jobId;
            _targetFeedId = targetFeedId;
            // Null lists become empty sequences, so the Any() and Count() calls below never see
            // null.
            _feedIds = feedIds ?? Enumerable.Empty<string>();
            _feedUris = feedUris ?? Enumerable.Empty<string>();
            _shouldCleanSourceFeeds = shouldCleanSourceFeeds;
            _shouldOverwrite = shouldOverwrite;
            _ignoreImportErrors = ignoreImportErrors;
            _feedId = feedId;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        public string JobId => _jobId;

        public async Task<JobResult> ExecuteAsync()
        {
            // The target feed is marked not ready once the checks pass. The finally block restores it
            // on every later return path, including error returns and exceptions.
            var feedMarkedNotReady = false;
            try
            {
                // The lookup passes the admin policy rather than the caller's policies; the
                // caller's rights are checked separately below against the feed's name and
                // workspace.
                var (destinationFeed, error) = await _databaseSubsystem
                    .GetFeedByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo}, _targetFeedId)
                    .ConfigureAwait(false);
                if (error != null)
                {
                    return new FeedJobResult(_jobId, error);
                }

                // No error but no feed means the id matched nothing in this org.
                if (destinationFeed is null)
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_targetFeedId));
                }

                if (!AuthorizationHelper.ValidateWorkspace(destinationFeed.Workspace, _authResult, out var workspaceValidationError))
                {
                    return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
                }

                // The caller needs feed:Update on the target feed itself, identified by its name
                // and workspace.
                var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(new List<ResourceId>
                    {new ResourceId(destinationFeed.FeedName, destinationFeed.Workspace)}, "feed:Update",
                    _authResult.Policies);
                if (authorizationError != null)
                {
                    return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, destinationFeed,
                        authorizationError);
                }

                // The flag is set before the source lists are checked, so even the missing-sources
                // error below passes through the finally block that clears it.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _targetFeedId, false).ConfigureAwait(false);
                feedMarkedNotReady = true;

                // At least one of the two source lists must be non-empty.
                if (!_feedIds.Any() && !_feedUris.Any())
                {
                    return new FeedJobResult(_jobId, ErrorSubsystem.MakeMissingFeedIdsAndFeedUrisError());
                }

                // Remote sources are imported first; if that returns an error, the id sources are
                // never touched.
                if (_feedUris.Any())
                {
                    var remoteImportResult = await ImportFeedsByUri(destinationFeed).ConfigureAwait(false);
                    if (remoteImportResult.HasError)
                    {
                        return FeedJobResult.BuildFeedJobResult(remoteImportResult, _jobId);
                    }
                }

                if (_feedIds.Any())
                {
                    var importResult = await ImportFeedsById(destinationFeed).ConfigureAwait(false);
                    if (importResult.HasError)
                    {
                        return FeedJobResult.BuildFeedJobResult(importResult, _jobId);
                    }
                }

                // The feed is read again so the result reflects the packages linked by both
                // imports.
                var (updatedFeed, getFeedError) = await _databaseSubsystem
                    .GetFeedByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo}, _targetFeedId)
                    .ConfigureAwait(false);
                if (getFeedError != null)
                {
                    return new FeedJobResult(_jobId, getFeedError);
                }

                return new FeedJobResult(_jobId, updatedFeed);
            }
            finally
            {
                // A failed job never leaves the target feed flagged as not ready, and a rejected one
                // never clears another job's flag.
                if (feedMarkedNotReady)
                {
                    await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, _targetFeedId, true).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Builds one set of package URIs from all remote sources, imports them in a single
        /// ImportPackagesCommand, then links the resulting ids to the target feed, undoing the
        /// import when a later step fails.
        /// </summary>
        private async Task<FeedResult> ImportFeedsByUri(FeedModel destinationFeed)
        {
            // A set, so a package URI listed by several source feeds is imported only once.
            var packageUrisToAdd = new HashSet<string>();
            // Read once before the loop, so every remote source is compared with the destination's
            // contents from before this import.
            var destinationFeedVersionInfo = await GetPackageVersionMetadata(destinationFeed).ConfigureAwait(false);

            var errors = new List<ErrorModel>();
            var validSourceFeeds = new List<string>();

            foreach (var sourceFeedUri in _feedUris)
            {
                var parseFeedIndexFileResult =
                    await FeedSubsystem.GetRemoteFeedVersionInfo(_logger, _feedClientFactory, sourceFeedUri).ConfigureAwait(false);

                // Without ignoreImportErrors the first unreadable index ends the import before
                // anything is downloaded.
                if (parseFeedIndexFileResult.HasError)
                {
                    errors.Add(parseFeedIndexFileResult.ErrorMessage);
                    if (_ignoreImportErrors)
                    {
                        continue;
                    }

                    return new FeedResult(errors);
                }

                // The URI counts as a valid source as soon as its index parses, even if cleaning
                // below finds nothing new in it; these URIs are passed to
                // AddPackagesToFeedCommand.
                validSourceFeeds.Add(sourceFeedUri);
                var sourcePackagesVersionInfo = parseFeedIndexFileResult.PackagesGroupedByVersion;
                if (_shouldCleanSourceFeeds)
                {
                    var latestVersionsOfUniquePackages =
                        sourcePackagesVersionInfo.GetLatestVersionsOfUniquePackages(destinationFeedVersionInfo.PackagesGroupedByVersion);

                    // Nothing newer than the destination already holds, so this source adds no
                    // URIs.
                    if (!latestVersionsOfUniquePackages.Any())
                    {
                        continue;
                    }

                    packageUrisToAdd.UnionWith(latestVersionsOfUniquePackages.GetPackageUris());
                }
                else
                {
                    packageUrisToAdd.UnionWith(sourcePackagesVersionInfo.GetPackageUris());
                }
            }

            var packageImportCommand = new ImportPackagesCommand(
                _databaseSubsystem,
                _packageContentSubsystem,
                _feedClientFactory,
                _logger,
                _authResult,
                null,
                packageUrisToAdd,
                _shouldOverwrite,
                destinationFeed,
                _maxWebConnectionsPerIp);

            // An empty URI set still goes through the import and the link steps.
            var packageImportResult = await packageImportCommand.ExecuteAsync().ConfigureAwait(false);
            if (packageImportResult.HasError)
            {
                errors.Add(packageImportResult.ErrorMessage);

                // The import is undone when errors are not ignored, or when they are but nothing
                // completed: with ignore set and CompletedPartially true the partly imported
                // packages are kept and linked; with CompletedPartially false everything is rolled
                // back.
                if (!_ignoreImportErrors || (!packageImportResult.CompletedPartially && _ignoreImportErrors))
                {
                    await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                    return new FeedResult(errors);
                }
            }

            var addPackagesToFeedCommand = new AddPackagesToFeedCommand(
                _databaseSubsystem,
                _authResult.Org.Id,
                _targetFeedId,
                packageImportResult.PackageData.PackageIds,
                true,
                validSourceFeeds.ToArray());

            // Links the ids the import produced; on failure the imported packages are removed
            // again whatever the ignore flag says.
            var addPackagesToFeedResult = await addPackagesToFeedCommand.ExecuteAsync().ConfigureAwait(false);
            if (addPackagesToFeedResult.HasError)
            {
                errors.Add(addPackagesToFeedResult.ErrorMessage);
                await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                return new FeedResult(errors);
            }

            var (updatedFeed, _) = await _databaseSubsystem
                .GetFeedByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo},
                    _targetFeedId).ConfigureAwait(false);
            // Only with ignoreImportErrors can errors reach this point, and then the partial
            // result carries both the errors and the refreshed feed.
            if (errors.Any())
            {
                if (_ignoreImportErrors)
                {
                    return new FeedResult(errors, updatedFeed, true);
                }

                await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                return new FeedResult(errors);
            }

            return new FeedResult(updatedFeed);
        }

        /// <summary>
        /// Checks that every requested source feed exists, then for each one gathers its packages
        /// (all, or only the cleaned set), sorts them by compatibility with the destination
        /// platform and finally links the compatible ones to the target feed in one command.
        /// </summary>
        private async Task<FeedResult> ImportFeedsById(FeedModel destinationFeed)
        {
            var packagesToAdd = new PackageAdditionMetadata();
            var errors = new List<ErrorModel>();
            var validFeedIds = new List<string>();

            // Verify that all provided feed Ids are indeed feeds
            var (feeds, error) = await _databaseSubsystem
                .GetFeedsByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo},
                    _feedIds).ConfigureAwait(false);

            if (error != null)
            {
                errors.Add(error);
                if (!_ignoreImportErrors)
                {
                    return new FeedResult(errors);
                }
            }

            // Any id not returned is reported, for example ids a, b and c with only a and b found
            // reports c; this ends the import even when errors are ignored.
            if (feeds.Count() != _feedIds.Count())
            {
                var unauthorizedFeedIds = _feedIds.Where(feedId => !feeds.Select(feed => feed.Id).Contains(feedId));
                errors.Add(ErrorSubsystem.MakeFeedsNotFound(unauthorizedFeedIds));
                return new FeedResult(errors);
            }

            foreach (var sourceFeedId in _feedIds)
            {
                // Recomputed on every pass from destinationFeed as passed in, which this loop does
                // not update, so packages gathered from earlier sources are not part of the
                // comparison.
                var destinationFeedVersionInfo = await GetPackageVersionMetadata(destinationFeed).ConfigureAwait(false);

                var (sourceFeed, getFeedError) = await _databaseSubsystem
                    .GetFeedByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo}, sourceFeedId)
                    .ConfigureAwait(false);

                if (getFeedError != null)
                {
                    errors.Add(getFeedError);
                    if (_ignoreImportErrors)
                    {
                        continue;
                    }

                    return new FeedResult(errors);
                }

                if (sourceFeed is null)
                {
                    errors.Add(ErrorSubsystem.MakeFeedWithIdNotFoundError(sourceFeedId));
                    if (_ignoreImportErrors)
                    {
                        continue;
                    }

                    return new FeedResult(errors);
                }

                // Each source feed's workspace must also pass validation for the caller.
                if (!AuthorizationHelper.ValidateWorkspace(sourceFeed.Workspace, _authResult, out var sourceWorkspaceValidationError))
                {
                    errors.Add(new ErrorModel(sourceWorkspaceValidationError));
                    if (_ignoreImportErrors)
                    {
                        continue;
                    }

                    return new FeedResult(errors);
                }

                // Get all packages for the feed and determine which ones to add.
                if (_shouldCleanSourceFeeds)
                {
                    // Reads the source feed's packages grouped by version so they can be compared
                    // with the destination's.
                    var parseSourceFeedResult = await GetPackageVersionMetadata(sourceFeed).ConfigureAwait(false);

                    if (parseSourceFeedResult.HasError)
                    {
                        errors.Add(parseSourceFeedResult.ErrorMessage);
                        if (_ignoreImportErrors)
                        {
                            continue;
                        }

                        return new FeedResult(errors);
                    }

                    var latestVersionsOfUniquePackages = parseSourceFeedResult.PackagesGroupedByVersion
                        .GetLatestVersionsOfUniquePackages(destinationFeedVersionInfo.PackagesGroupedByVersion);

                    if (!latestVersionsOfUniquePackages.Any())
                    {
                        continue;
                    }

                    // Ids of the selected versions, still to be filtered for platform
                    // compatibility.
                    var packageIdsToAdd = latestVersionsOfUniquePackages.GetPackageIds();

                    var getPackageDataResult = await GetCompatiblePackageData(destinationFeed, packageIdsToAdd)
                        .ConfigureAwait(false);
                    if (getPackageDataResult.HasError)
                    {
                        errors.Add(getPackageDataResult.ErrorMessage);
                        if (_ignoreImportErrors)
                        {
                            continue;
                        }

                        return new FeedResult(errors);
                    }

                    // A source is recorded as valid only after its packages were gathered without
                    // error.
                    validFeedIds.Add(sourceFeedId);
                    // Merges this source's compatible and incompatible packages into the running
                    // totals.
                    packagesToAdd.Combine(getPackageDataResult.PackageAdditionMetadata);
                }
                else
                {
                    // Add all packages from source feed to destination feed.
                    var getPackageDataResult = await GetCompatiblePackageData(destinationFeed, sourceFeed.PackageReferences)
                        .ConfigureAwait(false);
                    if (getPackageDataResult.HasError)
                    {
                        errors.Add(getPackageDataResult.ErrorMessage);
                        if (_ignoreImportErrors)
                        {
                            continue;
                        }

                        return new FeedResult(errors);
                    }

                    validFeedIds.Add(sourceFeedId);

                    packagesToAdd.Combine(getPackageDataResult.PackageAdditionMetadata);
                }
            }

            // When no compatible package was gathered at all, a single no-compatible-packages
            // error is returned regardless of the ignore flag; otherwise each incompatible file
            // name becomes its own error.
            if (packagesToAdd.IncompatiblePackageFileNames.Any())
            {
                if (packagesToAdd.IsEmpty)
                {
                    return new FeedResult(ErrorSubsystem.MakeNoCompatiblePackagesError(destinationFeed));
                }

                foreach (var incompatiblePackage in packagesToAdd.IncompatiblePackageFileNames)
                {
                    errors.Add(ErrorSubsystem.MakeLocalIncompatiblePackageError(incompatiblePackage, destinationFeed));
                }

                if (!_ignoreImportErrors)
                {
                    return new FeedResult(errors);
                }
            }

            // Only the ids in packagesToAdd are linked; incompatible packages are left out.
            var addPackagesCommand = new AddPackagesToFeedCommand(
                _databaseSubsystem,
                _authResult.Org.Id,
                _targetFeedId,
                packagesToAdd.PackageIds,
                true,
                validFeedIds.ToArray());

            var addResult = await addPackagesCommand.ExecuteAsync().ConfigureAwait(false);
            // Nothing was imported on this path, only linked, so there is nothing to undo on
            // failure.
            if (addResult.HasError)
            {
                errors.Add(addResult.ErrorMessage);
                return new FeedResult(errors);
            }

            var (updatedFeed, _) = await _databaseSubsystem
                .GetFeedByIdAsync(_authResult.Org.Id, new[] {AuthPolicy.AdminPolicyInfo},
                    _targetFeedId).ConfigureAwait(false);
            // Only with ignoreImportErrors can errors reach this point, and then the partial
            // result carries the errors and the refreshed feed.
            if (errors.Any())
            {
                if (_ignoreImportErrors)
                {
                    return new FeedResult(errors, updatedFeed, true);
                }

                return new FeedResult(errors);
            }

            return new FeedResult(updatedFeed);
        }

        /// <summary>
        /// Loads every package the feed references and groups them with PackageVersionGrouper,
        /// giving the version data that the cleaning step compares.
        /// </summary>
        private async Task<ParseVersionInfoResult> GetPackageVersionMetadata(FeedModel feed)
        {
            // downloads all packages for this feed from mongo.  We need all the package Ids and versions for each.
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_authResult.Org.Id, feed.PackageReferences).ConfigureAwait(false);
            var packageVersionDictionary = new PackageVersionGrouper();
            foreach (var package in packages)
            {
                packageVersionDictionary.AddPackage(package);
            }

            return new ParseVersionInfoResult(packageVersionDictionary);
        }

        /// <summary>
        /// Loads the given packages and sorts each into compatible or incompatible by the extension
        /// of its file name, checked against the feed's platform with
        /// FeedSubsystem.IsCompatiblePackage.
        /// </summary>
        private async Task<PackageAdditionMetadataResult> GetCompatiblePackageData(
            FeedModel feed,
            IEnumerable<string> packageIds)
        {
            var packages = await _databaseSubsystem.GetPackagesByIdAsync(_authResult.Org.Id, packageIds)
                    .ConfigureAwait(false);
            var compatiblePackageMetadata = new PackageAdditionMetadata();

            foreach (var package in packages)
            {
                // Path.GetExtension returns the extension with its leading dot, for example
                // ".nipkg" for "tool.nipkg".
                if (FeedSubsystem.IsCompatiblePackage(feed.Platform, Path.GetExtension(package.Metadata.FileName)))
                {
                    compatiblePackageMetadata.AddCompatiblePackageMetadata(package);
                }
                else
                {
                    compatiblePackageMetadata.AddIncompatiblePackageMetadata(package);
                }
            }

            return new PackageAdditionMetadataResult(compatiblePackageMetadata);
        }
    }
}
