/*
 * Reads and refreshes the package lists of a set of feed URIs, using a data store, an HTTP client
 * and a parser. GetPackagesFromFeeds only reads stored packages and filters them by architecture.
 * RefreshPackagesFromFeeds fetches each feed's online last-updated timestamp and compares it with
 * the stored one through CheckFeedsTimestamp. It parses only the new or changed feeds and writes
 * the parsed packages and timestamps back to the store. Parser results in FeedDatas are raised
 * together as a partial-success exception, after the store update.
 */
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Skyline.Salt.Core.Feed {
    /// <summary>
    /// FeedFacade class is used to interact with Feed context used by the package manager
    /// </summary>
    public class FeedFacade : IFeedFacade {
        private readonly ITraceLogger _logger;
        private readonly MessageBus.TracePoint _tracePoint;
        private readonly IFeedDataStore _feedDataStore;
        private readonly IFeedParser _feedParser;
        private readonly IFeedHttpClient _feedHttpClient;

        public FeedFacade(ITraceLogger logger, IFeedDataStore feedDataStore, IFeedHttpClient feedHttpClient, IFeedParser feedParser) {
            if (feedDataStore == null) {
                throw new ArgumentNullException("feedDataStore");
            }
            if (feedParser == null) {
                throw new ArgumentNullException("feedParser");
            }

            _logger = logger;
            _feedDataStore = feedDataStore;
            _feedParser = feedParser;
            _feedHttpClient = feedHttpClient;
            _tracePoint = _logger.MakeTracePoint("FeedFacade");
        }

        /// <summary>
        /// Get packages from the feeds using data store.
        /// </summary>
        /// <param name="feedUris">List of uris</param>
        /// <param name="osArchitectures">List of architectures</param>
        /// <returns>A list of packages</returns>
        public IEnumerable<PackageEntry> GetPackagesFromFeeds(IEnumerable<string> feedUris, IEnumerable<string> osArchitectures) {

            if (_tracePoint.IsEnabled) {
                _logger.Log(_tracePoint, "Get packages from feeds - feeds: {0} \nos architectures: {1}",
                    feedUris == null ? "null" : string.Join(",", feedUris), osArchitectures == null ? "null" : string.Join(", ", osArchitectures));
            }

            if(feedUris == null) {
                _logger.Error("Get packages from feeds - Invalid feedUris List. Null.");
                throw new InvalidArgumentException();
            }

            IEnumerable<PackageEntry> packages = _feedDataStore.GetPackages(feedUris);

            // A null result from the store is turned into an empty list, so callers never get
            // null.
            if (packages == null) {
                return new List<PackageEntry>();
            } else if ((osArchitectures == null) || (!osArchitectures.Any())) {
                return packages;
            }

            // The filter runs lazily when the caller enumerates, and keeps a package only if its
            // Arch equals a listed value, e.g. {"x64"} keeps Arch "x64" and drops "arm".
            return packages.Where(package => osArchitectures.Contains(package.Arch));
        }

        /// <summary>
        /// Refresh packages from the feeds (Get latest packages & update DB)
        /// </summary>
        /// <param name="feedUris">List of uris</param>
        public void RefreshPackagesFromFeeds(IEnumerable<string> feedUris) {
            if (_tracePoint.IsEnabled) {
                _logger.Log(_tracePoint, "Refresh packages from feeds: {0} ",
                    feedUris == null ? "null" : string.Join(", ", feedUris));
            }

            if(feedUris == null) {
                _logger.Error("Get packages from feeds - Invalid feedUris List. Null.");
                throw new InvalidArgumentException();
            }

            IEnumerable<FeedLastUpdatedTimestampEntry> feedsToRefreshPackages;

            // Any failure in this block, including a stored feed missing from the online list,
            // falls through to the catch, which refreshes every requested feed.
            try {
                IEnumerable<FeedLastUpdatedTimestampEntry> onlineFeedsTimestamp = _feedHttpClient.GetFeedsTimestamp(feedUris);

                IEnumerable<FeedLastUpdatedTimestampEntry> feedsInDb = _feedDataStore.GetFeedLastUpdatedTimestamp(feedUris);

                // When nothing is stored for these URIs, every feed reported online is treated as
                // new and refreshed.
                if (feedsInDb.Any()) {
                    // Unknown feeds are online entries whose URI has no stored counterpart; these
                    // are always refreshed, since there is no timestamp to compare.
                    var unknownFeeds = onlineFeedsTimestamp.Where(content => !feedsInDb.Select(feed => feed.Uri).Contains(content.Uri));

                    // What remains are the online feeds that also exist in the store, and only
                    // these go through the timestamp comparison.
                    IEnumerable<FeedLastUpdatedTimestampEntry> checkTimestampFeeds = onlineFeedsTimestamp.Except(unknownFeeds);
                    IEnumerable<FeedLastUpdatedTimestampEntry> feedsToRefresh = CheckFeedsTimestamp(feedsInDb, checkTimestampFeeds);
                                       
                    feedsToRefreshPackages = unknownFeeds.Concat(feedsToRefresh);
                }
                else {
                    feedsToRefreshPackages = onlineFeedsTimestamp;
                }
            }
            catch(Exception) {
                // Each requested URI is rebuilt with a null timestamp, so the parser processes all
                // of them without relying on timestamp data.
                var feedTimestamp = new List<FeedLastUpdatedTimestampEntry>();
                foreach (var feedUri in feedUris) {
                    var onlineFeedTimestamp = new FeedLastUpdatedTimestampEntry(feedUri, null);
                    feedTimestamp.Add(onlineFeedTimestamp);
                }
                feedsToRefreshPackages = feedTimestamp;
            }

            // The asynchronous parse is awaited synchronously, blocking until every selected feed
            // has been processed.
            ParserResult result = _feedParser.ParseFeeds(feedsToRefreshPackages).GetAwaiter().GetResult();

            // Packages and timestamps are stored before failures are checked, so feeds that parsed
            // successfully persist even when others fail.
            _feedDataStore.UpdateFeedsPackages(result.FeedsPackagesEntries, result.FeedLastUpdatedTimestampEntries);

            if (result.FeedDatas.Count != 0) {
                _logger.Error("Get packages from feeds - Partial Success.");
                throw new SkylinePartialSuccessException<FeedData>(result.FeedDatas);
            }
        }

        /// <summary>
        /// Returns the online entries whose feeds need re-parsing, building the list eagerly so any
        /// lookup exception occurs inside the caller's try block.
        /// </summary>
        private IEnumerable<FeedLastUpdatedTimestampEntry> CheckFeedsTimestamp(IEnumerable<FeedLastUpdatedTimestampEntry> feedsInDb, IEnumerable<FeedLastUpdatedTimestampEntry> feedToCheck) {
            var changedFeed = new List<FeedLastUpdatedTimestampEntry>();
            foreach (var feedInDb in feedsInDb) {
                // First throws if a stored URI has no online entry with that URI, which sends the
                // caller to its all-feeds fallback.
                var sameFeedInMem = feedToCheck.Where(info => info.Uri == feedInDb.Uri).First();
                // A null on either side cannot be compared, so the feed is counted as changed.
                if(sameFeedInMem.LastUpdatedTimestamp == null || feedInDb.LastUpdatedTimestamp == null) {
                    changedFeed.Add(sameFeedInMem);
                }
                else if(sameFeedInMem.LastUpdatedTimestamp != feedInDb.LastUpdatedTimestamp) {
                    changedFeed.Add(sameFeedInMem);
                }

            }
            return changedFeed;
        }
    }
}
