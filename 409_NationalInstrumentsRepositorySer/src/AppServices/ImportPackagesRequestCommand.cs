/*
 * Imports a batch of remote packages into a feed as one job that is either kept or rolled back.
 * ImportPackagesRequestCommand loads and authorizes the feed, marks it not ready, and passes the
 * package URIs to ImportPackagesCommand. That command downloads each package with retries into
 * package storage, runs one ImportPackageCommand per package and checks the file extension against
 * the feed platform. Each ImportPackageCommand it creates is recorded so UnexecuteAsync can undo
 * them together. The surviving packages are then attached to the feed with
 * AddPackagesToFeedCommand, and the ignore-errors flag decides whether a partial success is kept.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.RepositoryService.WebApi.Repository.Tuples;
using NationalInstruments.SystemLink.Auth;
using NationalInstruments.SystemLink.Logging;
using Polly;
using Polly.Contrib.WaitAndRetry;
using Polly.Retry;
using FeedResult = NationalInstruments.RepositoryService.WebApi.Repository.Tuples.FeedResult;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <summary>
    /// Downloads and imports a set of package URIs concurrently and sorts the outcomes into
    /// compatible packages and per-package errors; it does not touch the feed's package list
    /// itself.
    /// </summary>
    public class ImportPackagesCommand : IHelperCommand<ImportPackagesResult>
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        /// <summary>
        /// Only chooses which "no compatible packages" error is built: the variant naming a source
        /// feed when this is non-empty, the feed-only variant otherwise.
        /// </summary>
        private readonly string _sourceFeedUri;
        private readonly IEnumerable<string> _packageUris;
        private readonly bool _shouldOverwrite;
        private readonly FeedModel _feed;
        private readonly int _maxWebConnectionsPerIp;

        /// <summary>
        /// A concurrent collection because the throttled import tasks add to it in parallel;
        /// UnexecuteAsync walks it to undo every import made so far.
        /// </summary>
        private readonly ConcurrentBag<ImportPackageCommand> _importPackageCommands;

        internal ImportPackagesCommand(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentSubsystem,
            IFeedClientFactory feedClientFactory,
            ILogger logger,
            AuthResult authResult,
            string sourceFeedUri,
            IEnumerable<string> packageUris,
            bool shouldOverwrite,
            FeedModel feed,
            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentSubsystem;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _sourceFeedUri = sourceFeedUri;
            _packageUris = packageUris;
            _shouldOverwrite = shouldOverwrite;
            _feed = feed;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
            _importPackageCommands = new ConcurrentBag<ImportPackageCommand>();
        }

        /// <summary>
        /// Any exception escaping the batch first rolls back every recorded import and is then
        /// rethrown; per-package failures arrive as ErrorModel values instead and are sorted below.
        /// </summary>
        public async Task<ImportPackagesResult> ExecuteAsync()
        {
            IEnumerable<(PackageModel, ErrorModel)> result;
            try
            {
                result = await ImportAllPackages(_packageUris, _maxWebConnectionsPerIp);
            }
            catch
            {
                await UnexecuteAsync().ConfigureAwait(false);
                throw;
            }

            var compatiblePackages = result.Where(r => r.Item1 != null).Select(r => r.Item1).ToList();
            var successfullyAddedPackageUris = compatiblePackages.Select(GetFullPackageUri).ToList();
            var errors = result.Where(r => r.Item2 != null).Select(r => r.Item2).ToList();

            // All is true on an empty list, so with no errors at all this is true; for example an
            // empty URI list gives no packages and no errors and ends in the
            // no-compatible-packages error.
            var onlyFoundCompatibilityErrors = errors.All(
                e => e.Name == RepositoryServiceErrorCodes.RepositoryServiceRemoteIncompatiblePackage.ToString());

            // Chosen when nothing imported and every failure, if any, was an incompatibility, so
            // the caller gets one summarizing error instead of one error per package.
            if (!compatiblePackages.Any() && onlyFoundCompatibilityErrors)
            {
                return new ImportPackagesResult(MakeNoCompatiblePackagesError(_sourceFeedUri, _feed));
            }

            var compatiblePackageMetadata = ConvertToPackageAdditionMetadata(compatiblePackages);

            // Every package failed for some reason other than incompatibility alone: only the
            // errors are returned, without metadata.
            if (errors.Any() && !compatiblePackages.Any())
            {
                return new ImportPackagesResult(errors);
            }

            // A mixed outcome: the errors are returned together with the metadata and URIs of the
            // packages that did import, plus a true flag.
            if (errors.Any())
            {
                return new ImportPackagesResult(errors, compatiblePackageMetadata, successfullyAddedPackageUris, true);
            }

            return new ImportPackagesResult(compatiblePackageMetadata, successfullyAddedPackageUris);
        }

        private ErrorModel MakeNoCompatiblePackagesError(string uri, FeedModel feed)
        {
            if (!string.IsNullOrEmpty(uri))
            {
                return ErrorSubsystem.MakeNoCompatiblePackagesFromFeedError(uri, feed);
            }

            return ErrorSubsystem.MakeNoCompatiblePackagesError(feed);
        }

        /// <summary>
        /// Rebuilds the service's own URI for the package from the last path segment of its stored
        /// URI, so the result names the imported copy rather than the remote source.
        /// </summary>
        private string GetFullPackageUri(PackageModel package)
        {
            return PackageSubsystem.GetPackageUri(Path.GetFileName(package.Uri));
        }

        /// <summary>
        /// Starts one task per URI, but a semaphore lets at most degreeOrParallelism of them
        /// download and import at once; the results come back in the order of the input URIs.
        /// </summary>
        private async Task<IEnumerable<(PackageModel, ErrorModel)>> ImportAllPackages(IEnumerable<string> packageUris, int degreeOrParallelism)
        {
            // The semaphore is disposed only after WhenAll has finished, so no task can still be
            // waiting on or releasing it.
            using (var throttler = new SemaphoreSlim(degreeOrParallelism))
            {
                // Select is lazy; the tasks are created and started when Task.WhenAll enumerates
                // them.
                var tasks = packageUris.Select(async packageUri =>
                {
                    await throttler.WaitAsync().ConfigureAwait(false);
                    try
                    {
                        var result = await ImportPackage(packageUri).ConfigureAwait(false);
                        if (result.Item2 != null)
                        {
                            _logger.LogError("Importing package " + packageUri + " failed with: " + result.Item2.Message, null);
                        }

                        return result;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError($"Exception when importing package {packageUri}: {ex}", null);
                        // Rethrowing makes WhenAll fault after all tasks end, which sends
                        // ExecuteAsync into its rollback path; the log entry records which URI
                        // failed.
                        throw;
                    }
                    finally
                    {
                        // Released in finally so a failing import still frees its slot; otherwise
                        // later tasks would wait forever.
                        throttler.Release();
                    }
                });

                return await Task.WhenAll(tasks).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Wraps the import with the platform check: a package whose extension the feed platform
        /// does not accept is undone at once and reported as an incompatibility error.
        /// </summary>
        private async Task<(PackageModel, ErrorModel)> ImportPackage(string packageUri)
        {
            var result = await ImportPackage(packageUri, _shouldOverwrite).ConfigureAwait(false);
            if (result.HasError)
            {
                return (null, result.ErrorMessage);
            }

            // Compatibility is judged only by the extension of the stored file name, for example
            // the text after the last dot.
            if (!FeedSubsystem.IsCompatiblePackage(_feed.Platform, Path.GetExtension(result.Package.Metadata.FileName)))
            {
                if (result.Command != null)
                {
                    // Undoes the import of this single incompatible package right away; the
                    // command also stays in the bag used by UnexecuteAsync.
                    await result.Command.UnexecuteAsync().ConfigureAwait(false);
                }

                return (null, ErrorSubsystem.MakeRemoteIncompatiblePackageError(packageUri, _feed));
            }

            return (result.Package, null);
        }

        private static PackageAdditionMetadata ConvertToPackageAdditionMetadata(IEnumerable<PackageModel> compatiblePackages)
        {
            var metadata = new PackageAdditionMetadata();
            foreach (var package in compatiblePackages)
            {
                metadata.AddCompatiblePackageMetadata(package);
            }

            return metadata;
        }

        /// <summary>
        /// Downloads the content into storage, then runs an ImportPackageCommand on the stored file
        /// id; a download error returns before any command is created.
        /// </summary>
        private async Task<CreatePackageResult> ImportPackage(string source, bool overwrite)
        {
            var fileName = GetFileName(source);
            var (fileId, error) = await DownloadPackageIntoDb(source, fileName);
            if (error != null)
            {
                return new CreatePackageResult(error);
            }

            // The command is recorded before it runs, so a batch rollback also covers an import
            // that throws partway through.
            var importCommand = new ImportPackageCommand(_databaseSubsystem, _packageContentRepository, _authResult, fileName, fileId, overwrite);
            _importPackageCommands.Add(importCommand);

            var uploadResult = await importCommand.ExecuteAsync().ConfigureAwait(false);
            if (uploadResult.HasError)
            {
                // A failed import is undone immediately, so it leaves nothing behind even when the
                // batch as a whole is kept.
                await importCommand.UnexecuteAsync().ConfigureAwait(false);
                return new CreatePackageResult(uploadResult.ErrorMessage);
            }

            return new CreatePackageResult(uploadResult.Package, importCommand);
        }

        /// <summary>
        /// Returns either the stored file id or a replication download error, never both;
        /// exceptions are turned into that error rather than thrown.
        /// </summary>
        private async Task<(string, ErrorModel)> DownloadPackageIntoDb(string source, string fileName)
        {
            IFeedClient client;
            try
            {
                // A NotSupportedException from the factory, meaning no client handles this source,
                // is reported as a download error without any retry.
                client = _feedClientFactory.GetFeedClient(source);
            }
            catch (NotSupportedException)
            {
                return (null, ErrorSubsystem.MakeReplicationDownloadError(source));
            }

            using (var metrics = new Metrics(_logger, "Time-PackageDownload"))
            {
                try
                {
                    // The whole fetch-and-store step is retried as one unit, so a failure while
                    // storing also downloads the content again on the next attempt.
                    return await GetRetryPolicy(source).ExecuteAsync(async () =>
                    {
                        var (packageContent, size) = await client.GetPackageContent(source).ConfigureAwait(false);
                        using (packageContent)
                        {
                            // Null content is turned into an exception so that the retry policy
                            // treats it like any other failed attempt.
                            if (packageContent == null)
                            {
                                throw new InvalidOperationException();
                            }

                            var fileId = await StorePackage(fileName, packageContent);
                            // Size and URI are attached to the timing metric only after a
                            // successful store, so failed attempts carry no dimensions.
                            metrics.Dimensions = new
                            {
                                PackageUri = source,
                                SizeInBytes = size
                            };
                            return (fileId, (ErrorModel)null);
                        }
                    }).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Reached once all retries are used up or on a failure outside the policy; the
                    // exception is logged and replaced by a download error.
                    _logger.LogError($"Failed to download and store package {source}. Exception: {ex}", null);
                    return (null, ErrorSubsystem.MakeReplicationDownloadError(source));
                }
            }
        }

        /// <summary>
        /// Retries on every exception type with exponential waits; with 7 retries there are at most
        /// 8 attempts, which the log message counts as "of 8".
        /// </summary>
        private AsyncRetryPolicy GetRetryPolicy(string source)
        {
            var numberOfRetries = 7;
            var retryPolicy = Policy
                .Handle<Exception>()
                .WaitAndRetryAsync(
                    GetSleepDurations(numberOfRetries),
                    (exception, timeSpan, currentRetryCount, context) =>
                    {
                        // Runs before each wait; currentRetryCount starts at 1 on the first retry.
                        _logger.LogInfo($"Request attempt {currentRetryCount} of {numberOfRetries + 1} for download and store of {source} package. Exception: {exception.Message}", null);
                    });
            return retryPolicy;
        }

        /// <summary>
        /// With a 1 second start, factor 2 and fastFirst false, Polly.Contrib yields 1, 2, 4, 8,
        /// 16, 32 and 64 seconds, so 7 retries can wait about 127 seconds in total.
        /// </summary>
        private IEnumerable<TimeSpan> GetSleepDurations(int retryCount)
        {
            var initialDelay = TimeSpan.FromSeconds(1);
            return Backoff.ExponentialBackoff(initialDelay, retryCount, 2, false);
        }

        private static string GetFileName(string source)
        {
            return Path.GetFileName(source);
        }

        private async Task<string> StorePackage(string fileName, Stream stream)
        {
            return await _packageContentRepository.StorePackage(fileName, stream);
        }

        /// <summary>
        /// Undoes every recorded import, including ones that succeeded, at most 10 at a time; the
        /// individual results are discarded and null is always returned.
        /// </summary>
        public async Task<Error> UnexecuteAsync()
        {
            using (var throttler = new SemaphoreSlim(10))
            {
                var tasks = _importPackageCommands.Select(async command =>
                {
                    await throttler.WaitAsync().ConfigureAwait(false);
                    try
                    {
                        return await command.UnexecuteAsync().ConfigureAwait(false);
                    }
                    finally
                    {
                        throttler.Release();
                    }
                });

                await Task.WhenAll(tasks).ConfigureAwait(false);
                return null;
            }
        }
    }

    /// <summary>
    /// The job entry point: validates the target feed and the caller's rights, then runs the batch
    /// import and links the imported packages to the feed.
    /// </summary>
    public class ImportPackagesRequestCommand : IRequestCommand
    {
        private readonly MongoSubsystem _databaseSubsystem;
        private readonly PackageContentRepository _packageContentRepository;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;
        private readonly AuthResult _authResult;
        private readonly string _jobId;
        private readonly string _feedId;
        private readonly IEnumerable<PackageImportDescriptorModel> _packageImportDescriptors;
        private readonly bool _shouldOverwrite;
        private readonly bool _ignoreImportErrors;
        private readonly int _maxWebConnectionsPerIp;

        internal ImportPackagesRequestCommand(
            MongoSubsystem databaseSubsystem,
            PackageContentRepository packageContentRepository,
            IFeedClientFactory feedClientFactory,
            ILogger logger,
            AuthResult authResult,
            string feedId,
            IEnumerable<PackageImportDescriptorModel> packageImportDescriptors,
            bool shouldOverwrite,
            bool ignoreImportErrors,
            string jobId,
            int maxWebConnectionsPerIp)
        {
            _databaseSubsystem = databaseSubsystem;
            _packageContentRepository = packageContentRepository;
            _feedClientFactory = feedClientFactory;
            _logger = logger;
            _authResult = authResult;
            _jobId = jobId;
            _feedId = feedId;
            _packageImportDescriptors = packageImportDescriptors;
            _shouldOverwrite = shouldOverwrite;
            _ignoreImportErrors = ignoreImportErrors;
            _maxWebConnectionsPerIp = maxWebConnectionsPerIp;
        }

        public string JobId => _jobId;

        /// <summary>
        /// Each failed lookup or check returns a FeedJobResult carrying the error before the feed
        /// is ever marked not ready.
        /// </summary>
        public async Task<JobResult> ExecuteAsync()
        {
            // The lookup is scoped to the caller's organization and uses the admin policy, so
            // access is judged by the workspace and feed:Update checks below.
            var (feed, error) = await _databaseSubsystem.GetFeedByIdAsync(
                _authResult.Org.Id,
                new[] { AuthPolicy.AdminPolicyInfo },
                _feedId).ConfigureAwait(false);
            if (error != null)
            {
                return new FeedJobResult(_jobId, error);
            }

            if (feed == null)
            {
                return new FeedJobResult(_jobId, ErrorSubsystem.MakeFeedWithIdNotFoundError(_feedId));
            }

            // Rejects the job when the feed's workspace does not pass validation for this caller;
            // the returned Error is wrapped in an ErrorModel.
            if (!AuthorizationHelper.ValidateWorkspace(feed.Workspace, _authResult, out Error workspaceValidationError))
            {
                return new FeedJobResult(_jobId, new ErrorModel(workspaceValidationError));
            }

            // Requires feed:Update permission on this one feed, identified by name and workspace.
            var authorizationError = AuthorizationHelper.ErrorIfNotAllowed(
                new List<ResourceId> { new ResourceId(feed.FeedName, feed.Workspace) },
                "feed:Update",
                _authResult.Policies);
            if (authorizationError != null)
            {
                return AuthorizationHelper.GetFeedJobResultForAuthorizationError(_authResult.Policies, _jobId, feed, authorizationError);
            }

            try
            {
                // The feed is marked not ready for the whole import; the finally block marks it
                // ready again whether the import returns or throws.
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, false).ConfigureAwait(false);
                var result = await ImportPackages(feed).ConfigureAwait(false);
                return FeedJobResult.BuildFeedJobResult(result, _jobId);
            }
            finally
            {
                await _databaseSubsystem.SetFeedReadyAsync(_authResult.Org.Id, feed.Id, true).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Runs the batch import, then links the imported package ids to the feed; on a failure
        /// that is not kept, the packages already imported are rolled back.
        /// </summary>
        private async Task<FeedResult> ImportPackages(FeedModel feed)
        {
            var packageUris = _packageImportDescriptors.Select(t => t.PackageUri).ToList();
            var errors = new List<ErrorModel>();

            // A null source feed URI makes a no-compatible-packages outcome use the feed-only
            // error.
            var packageImportCommand = new ImportPackagesCommand(
                _databaseSubsystem,
                _packageContentRepository,
                _feedClientFactory,
                _logger,
                _authResult,
                null,
                packageUris,
                _shouldOverwrite,
                feed,
                _maxWebConnectionsPerIp);
            var packageImportResult = await packageImportCommand.ExecuteAsync().ConfigureAwait(false);
            if (packageImportResult.HasError)
            {
                errors.Add(packageImportResult.ErrorMessage);
                // Rolls back unless errors are ignored and the batch partly succeeded; for
                // example, with ignoreImportErrors set and 2 of 3 packages imported, the 2 are
                // kept and linked.
                if (!_ignoreImportErrors || !packageImportResult.CompletedPartially)
                {
                    await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                    return new FeedResult(errors);
                }
            }

            // The feed URIs of the descriptors are de-duplicated before being passed along with
            // the imported package ids.
            var addPackageReferencesCommand = new AddPackagesToFeedCommand(
                _databaseSubsystem,
                _authResult.Org.Id,
                feed.Id,
                packageImportResult.PackageData.PackageIds,
                true,
                _packageImportDescriptors.Select(t => t.FeedUri).Distinct().ToArray());
            var addPackageReferencesResult = await addPackageReferencesCommand.ExecuteAsync().ConfigureAwait(false);
            // If linking fails, every imported package is undone, so no package stays in storage
            // without a feed reference.
            if (addPackageReferencesResult.HasError)
            {
                await packageImportCommand.UnexecuteAsync().ConfigureAwait(false);
                errors.Add(addPackageReferencesResult.ErrorMessage);
                return new FeedResult(errors);
            }

            // Only reachable with errors when ignoring was enabled and the import was partial; the
            // result then carries both the errors and the updated feed.
            if (errors.Any())
            {
                if (_ignoreImportErrors)
                {
                    return new FeedResult(errors, addPackageReferencesResult.Feed, true);
                }

                return new FeedResult(errors);
            }

            return new FeedResult(addPackageReferencesResult.Feed);
        }
    }
}
