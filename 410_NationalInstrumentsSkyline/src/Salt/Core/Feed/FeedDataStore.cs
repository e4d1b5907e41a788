/*
 * Stores feed package rows and per-feed last-updated timestamps through two selectable data
 * providers, and reads them back filtered by feed URI. All four public methods take the same lock,
 * so a read cannot run in the middle of the delete-then-insert sequence in UpdateFeedsPackages.
 * The read methods turn ArgumentException and InvalidOperationException into a null result, so
 * callers must handle null as well as an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Skyline.DataStore.Core;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    public class FeedDataStore : IFeedDataStore
    {
        /// <summary>
        /// Holds one row per package per feed, keyed by the row's Uri.
        /// </summary>
        private ISelectableDataProvider<FeedPackageEntry> _feedProvider;
        /// <summary>
        /// Holds one last-updated timestamp row per feed URI.
        /// </summary>
        private ISelectableDataProvider<FeedLastUpdatedTimestampEntry> _feedLastUpdatedTimestampProvider;

        private readonly object _storeLock = new object();

        public FeedDataStore(ISelectableDataProvider<FeedPackageEntry> feedProvider, ISelectableDataProvider<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestampProvider)
        {
            // The constructor fails fast on missing providers, so no other method has to
            // null-check them.
            _feedProvider = feedProvider ?? throw new ArgumentNullException(nameof(feedProvider));
            _feedLastUpdatedTimestampProvider = feedLastUpdatedTimestampProvider ?? throw new ArgumentNullException(nameof(feedLastUpdatedTimestampProvider));
        }

        public IEnumerable<FeedPackageEntry> GetFeedsPackages(IEnumerable<string> feedUris)
        {
            try
            {
                lock (_storeLock)
                {
                    // The predicate calls Enumerable.Contains on feedUris. If feedUris is null,
                    // this throws ArgumentNullException, which is a subclass of ArgumentException.
                    // When that happens inside Get, the catch below returns null.
                    var feeds = _feedProvider.Get(
                        feed => feedUris.Contains(feed.Uri));

                    return feeds;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public IEnumerable<PackageEntry> GetPackages(IEnumerable<string> feedUris)
        {
            try
            {
                lock (_storeLock)
                {
                    // The second lambda projects each matching row to its Package, so callers get
                    // PackageEntry values rather than whole feed rows.
                    var feeds = _feedProvider.Get<PackageEntry>(
                        feed => feedUris.Contains(feed.Uri), 
                        feed => feed.Package);

                    return feeds;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public IEnumerable<FeedLastUpdatedTimestampEntry> GetFeedLastUpdatedTimestamp(IEnumerable<string> feedUris)
        {
            try
            {
                lock (_storeLock)
                {
                    var feedLastUpdatedTimestamps = _feedLastUpdatedTimestampProvider.Get(
                        feed => feedUris.Contains(feed.Uri));

                    return feedLastUpdatedTimestamps;
                }
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the getters, this method has no catch, so any provider exception reaches the
        /// caller.
        /// </summary>
        public void UpdateFeedsPackages(IEnumerable<FeedPackageEntry> feeds, IEnumerable<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestamps)
        {
            lock (_storeLock)
            {
                // Only URIs present in feedLastUpdatedTimestamps lose their old timestamps, while
                // URIs in either input lose their old packages. A feed with zero new
                // packages therefore loses its old package rows.
                var feedLastUpdatedTimestampsToRemove = new List<string>(feedLastUpdatedTimestamps.Select(feed => feed.Uri));
                _feedLastUpdatedTimestampProvider.Delete(feed => feedLastUpdatedTimestampsToRemove.Contains(feed.Uri));

                // The HashSet merges URIs from both inputs and removes duplicates. For example,
                // feeds with URIs A, A, B and timestamps for B, C delete the package rows for A, B
                // and C. The timestamp rows are deleted only for B and C.
                var feedsToRemove = new HashSet<string>(feeds.Select(feed => feed.Uri).Concat(feedLastUpdatedTimestampsToRemove));
                _feedProvider.Delete(feed => feedsToRemove.Contains(feed.Uri));
                // The inserts run after the deletes, so rows for a refreshed URI are replaced
                // rather than merged. Reversing the order would delete the new rows too.
                _feedProvider.Insert(feeds);
                _feedLastUpdatedTimestampProvider.Insert(feedLastUpdatedTimestamps);
            }
        }
    }
}
