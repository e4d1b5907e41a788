/*
 * Refreshes stored package lists from remote package feeds and answers package queries against
 * that store. A refresh normalizes the feed URIs and reads their stored last-updated timestamps.
 * It then fetches each feed's remote last-modified time concurrently and downloads and parses only
 * feeds that are new or whose timestamps differ or are missing. Successful results are written to
 * the store, and stored packages of feeds that failed are dropped. Package queries build one
 * filter expression per feed configuration, run them concurrently against the store, flatten the
 * results and can collapse duplicates. A NotSupportedException from the client factory turns into
 * a null timestamp or a ParseError result rather than an exception.
 */
using NationalInstruments.RepositoryService.WebApi.Errors;
using NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds;
using NationalInstruments.RepositoryService.WebApi.Repository.Core;
using NationalInstruments.SystemLink.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.AppServices
{
    /// <inheritdoc cref="IFeedFacade"/>
    public class FeedFacade : IFeedFacade
    {
        private readonly IFeedDataStore _feedDataStore;
        private readonly IFeedParser _feedParser;
        private readonly IFeedClientFactory _feedClientFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException at
        /// construction.
        /// </summary>
        public FeedFacade(IFeedDataStore feedDataStore, IFeedParser feedParser, IFeedClientFactory feedClientFactory, ILogger logger)
        {
            _feedDataStore = feedDataStore ?? throw new ArgumentNullException(nameof(feedDataStore));
            _feedParser = feedParser ?? throw new ArgumentNullException(nameof(feedParser));
            _feedClientFactory = feedClientFactory ?? throw new ArgumentNullException(nameof(feedClientFactory));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc/>
        public async Task<RefreshFeedsResult> RefreshPackagesFromFeeds(IEnumerable<string> feedUris)
        {
            // Normalized once here so the store lookup, the remote timestamps and the stored
            // entries all use the same URI form; the result is a list, so the Zip in
            // GetFeedsLastModifiedTimestamp pairs results with a stable sequence.
            var uris = ParseRepositoryUri(feedUris);
            var feedsInDb = await _feedDataStore.GetFeedLastUpdatedTimestamp(uris);
            var feedsTimestamps = await GetFeedsLastModifiedTimestamp(uris);
            // Only the feeds returned here are downloaded; stored feeds judged unchanged keep
            // their packages untouched.
            var feedsToParse = GetChangedFeeds(feedsInDb, feedsTimestamps);
            var parserResults = await ParseFeeds(feedsToParse);

            var succeededResults = GetSucceedParserResults(parserResults);
            var feedPackageEntries = succeededResults.SelectMany(r => ToFeedPackageEntries(r.Feed.Uri, r.Packages));
            var feeds = succeededResults.Select(r => r.Feed);

            // Successful feeds are written before failures are handled, so a refresh where every
            // feed fails still calls UpdateFeedsPackages, with empty sequences.
            await _feedDataStore.UpdateFeedsPackages(feedPackageEntries, feeds);

            var failedFeeds = GetFailedFeeds(parserResults);

            await DeleteFailedFeeds(feedsInDb, failedFeeds);

            return new RefreshFeedsResult(failedFeeds);
        }

        private async Task DeleteFailedFeeds(IEnumerable<FeedLastUpdatedTimestampEntry> feedsInDb, IEnumerable<FeedData> failedFeeds)
        {
            // Only failed feeds that already have stored entries are deleted; a new feed that
            // fails has nothing stored and is only reported. Example: stored A and B with failures
            // B and C deletes B only.
            var deleteFeeds = failedFeeds.Where(feed => feedsInDb.Select(feedInDb => feedInDb.Uri).Contains(feed.Uri));
            if (deleteFeeds.Any())
            {
                await _feedDataStore.DeleteFeedsPackages(deleteFeeds);
            }
        }

        private static IEnumerable<ParserResult> GetSucceedParserResults(IEnumerable<ParserResult> parserResults)
        {
            // Materialized because RefreshPackagesFromFeeds enumerates the result twice, once for
            // packages and once for feeds.
            return parserResults.Where(r => r.Error == null).ToList();
        }

        private static IEnumerable<FeedData> GetFailedFeeds(IEnumerable<ParserResult> parserResults)
        {
            // Lazy: each enumeration builds new FeedData objects; RefreshFeedsResult copies them
            // into a list.
            return parserResults.Where(r => r.Error != null).Select(r => new FeedData(r.Feed.Uri, r.Error));
        }

        private IEnumerable<FeedPackageEntry> ToFeedPackageEntries(string uri, IEnumerable<PackageEntry> packages)
        {
            return packages.Select(p => new FeedPackageEntry(uri, p));
        }

        private IEnumerable<FeedLastUpdatedTimestampEntry> GetChangedFeeds(IEnumerable<FeedLastUpdatedTimestampEntry> feedsInDb, IEnumerable<FeedLastUpdatedTimestampEntry> feedsTimestamps)
        {
            // Remote entries whose URI has no stored timestamp; these are always parsed.
            var unmodifiableFeeds = feedsTimestamps.Where(content => !feedsInDb.Select(feed => feed.Uri).Contains(content.Uri));

            // The remaining remote entries, those with a stored timestamp, go through the
            // timestamp comparison.
            var newFeeds = feedsTimestamps.Except(unmodifiableFeeds);

            var modifiableFeeds = CheckFeedsTimestamp(feedsInDb, newFeeds);

            return unmodifiableFeeds.Concat(modifiableFeeds);
        }

        private async Task<IEnumerable<FeedLastUpdatedTimestampEntry>> GetFeedsLastModifiedTimestamp(IEnumerable<string> feedUris)
        {
            // One request per URI runs concurrently; the task list keeps input order, which the
            // Zip below relies on to attach each timestamp to its URI.
            var tasks = feedUris.Select(GetFeedLastModifiedTimestamp).ToList();
            await Task.WhenAll(tasks).ConfigureAwait(false);
            return tasks.Select(t => t.Result).Zip(feedUris, (r, uri) => new FeedLastUpdatedTimestampEntry(uri, r)).ToList();
        }

        private async Task<DateTimeOffset?> GetFeedLastModifiedTimestamp(string feedUri)
        {
            IFeedClient client;
            try
            {
                client = _feedClientFactory.GetFeedClient(feedUri);
            }
            catch (NotSupportedException)
            {
                // A URI no client can handle gets a null timestamp instead of an error; for a
                // stored feed the null forces a re-parse in CheckFeedsTimestamp, where ParseFeed
                // then reports ParseError.
                return null;
            }

            using (var metrics = new Metrics(_logger, "Time-FeedLastModified"))
            {
                metrics.Dimensions = new { feeduri = feedUri };
                return await client.GetFeedLastModified(feedUri);
            }
        }

        private async Task<IEnumerable<ParserResult>> ParseFeeds(IEnumerable<FeedLastUpdatedTimestampEntry> feeds)
        {
            // All feeds are parsed concurrently; only the factory's NotSupportedException becomes
            // a failed result, so an exception from a download or the parser faults Task.WhenAll
            // and the whole refresh.
            var tasks = feeds.Select(ParseFeed).ToList();
            await Task.WhenAll(tasks).ConfigureAwait(false);
            return tasks.Select(t => t.Result).ToList();
        }

        private async Task<ParserResult> ParseFeed(FeedLastUpdatedTimestampEntry feed)
        {
            IFeedClient client;
            try
            {
                client = _feedClientFactory.GetFeedClient(feed.Uri);
            }
            catch (NotSupportedException)
            {
                return new ParserResult(feed, Enumerable.Empty<PackageEntry>(), RepositoryServiceErrorCodes.ParseError);
            }
            string parsedUri = FeedUriParser.NormalizeUri(feed.Uri);

            using (var metrics = new Metrics(_logger, "Time-FeedDownload"))
            {
                var (content, size) = await client.GetFeedContent(parsedUri);

                // The content stream is disposed as soon as the parser returns; the parser call is
                // synchronous, so parsing finishes before disposal.
                using (content)
                {
                    metrics.Dimensions = new { FeedUri = parsedUri, FeedSize = size };
                    return _feedParser.ParseFeed(feed, content);
                }
            }
        }

        private IEnumerable<FeedLastUpdatedTimestampEntry> CheckFeedsTimestamp(IEnumerable<FeedLastUpdatedTimestampEntry> feedsInDb, IEnumerable<FeedLastUpdatedTimestampEntry> feedToCheck)
        {
            var notScannedFeedsInDb = new List<FeedLastUpdatedTimestampEntry>();
            foreach (var feed in feedsInDb)
            {
                // Expects every stored entry to have a remote entry with the same URI, since First
                // throws otherwise; both sequences are read for the same URIs in
                // RefreshPackagesFromFeeds.
                var feedInfo = feedToCheck.Where(info => info.Uri == feed.Uri).First();

                // A missing timestamp on either side means a change cannot be ruled out, so the
                // feed is re-parsed.
                if (!feedInfo.LastUpdatedTimestamp.HasValue || !feed.LastUpdatedTimestamp.HasValue)
                {
                    notScannedFeedsInDb.Add(feedInfo);
                }
                else
                {
                    // Both values exist here, so this is plain inequality: stored 10:00 and remote
                    // 10:00 skips the feed, while remote 11:00, or any earlier time, re-parses it.
                    if (Nullable.Compare(feedInfo.LastUpdatedTimestamp, feed.LastUpdatedTimestamp) != 0)
                    {
                        notScannedFeedsInDb.Add(feedInfo);
                    }
                }
            }

            return notScannedFeedsInDb;
        }

        private IEnumerable<FeedConfiguration> ParseRepositoryUri(IEnumerable<FeedConfiguration> feedConfigurations)
        {
            // Rebuilds each configuration with normalized URIs and the same architectures and
            // visibility, so the filter compares URIs in the same form that a refresh stores.
            return feedConfigurations.Select(fc => new FeedConfiguration(ParseRepositoryUri(fc.FeedUris), fc.OsArchitectures, fc.UserVisible)).ToList();
        }

        private IEnumerable<string> ParseRepositoryUri(IEnumerable<string> uris)
        {
            return uris.Select(FeedUriParser.NormalizeUri).ToList();
        }

        /// <inheritdoc/>
        public async Task<IEnumerable<PackageEntry>> GetPackagesFromFeeds(IEnumerable<FeedConfiguration> feedConfigurations, bool returnDuplicates, IEnumerable<string> fields)
        {
            var configs = ParseRepositoryUri(feedConfigurations);
            var feedPackages = await GetFeedsPackages(configs, fields);

            if (returnDuplicates)
            {
                // Duplicates across configurations or feeds are kept, in configuration order.
                return feedPackages.Select(fp => fp.Package);
            }

            // Otherwise one package is kept for each group of entries that the comparer treats as
            // equal.
            return feedPackages.Distinct(new FeedPackageEntryNameAndVersionEqualityComparer()).Select(fp => fp.Package).ToList();
        }

        private async Task<IEnumerable<FeedPackageEntry>> GetFeedsPackages(IEnumerable<FeedConfiguration> configs, IEnumerable<string> fields)
        {
            // One store query per configuration runs concurrently; the results are concatenated in
            // configuration order.
            var tasks = configs.Select(c => GetFeedsPackages(c, fields)).ToList();
            await Task.WhenAll(tasks).ConfigureAwait(false);
            return tasks.SelectMany(t => t.Result).Select(p => p).ToList();
        }

        private async Task<IEnumerable<FeedPackageEntry>> GetFeedsPackages(FeedConfiguration config, IEnumerable<string> fields)
        {
            var filter = GetPackageFilter(config.FeedUris, config.OsArchitectures, config.UserVisible);
            return await _feedDataStore.GetFeedsPackages(filter, fields);
        }

        private static System.Linq.Expressions.Expression<Func<FeedPackageEntry, bool>> GetPackageFilter(IEnumerable<string> uris, IEnumerable<string> architectures, bool? userVisible)
        {
            // Built as an expression so the data store receives it as a filter. A null userVisible
            // and an empty architecture list each match everything; for example, architectures
            // [x64] with userVisible true keeps only user-visible x64 packages from the listed
            // URIs.
            return item => uris.Contains(item.Uri) &&
                            (userVisible == null || item.Package.UserVisible == userVisible) &&
                            (!architectures.Any() || architectures.Contains(item.Package.Arch));
        }
    }

    public class RefreshFeedsResult
    {
        public RefreshFeedsResult(IEnumerable<FeedData> failedFeeds)
        {
            // Copies the failures into a list, so the lazy sequence from GetFailedFeeds is
            // enumerated once here and later reads see the same objects.
            FailedFeeds = failedFeeds.ToList();
        }

        public IEnumerable<FeedData> FailedFeeds { get; }
    }
}
