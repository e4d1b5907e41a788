/*
 * Stores package listings for feeds and a last-updated timestamp per feed in two separate data
 * providers, both matched on the feed Uri. Deleting removes a feed's timestamp entries and then
 * its package entries. Updating replaces rather than merges: it deletes by Uri before inserting
 * the new entries. Package reads pass the caller's filter straight through and widen any requested
 * field list so the Uri, package name and package version are part of the projection.
 */
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Skyline.DataStore.Core;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedDataStore : IFeedDataStore
    {
        private readonly ISelectableDataProvider<FeedPackageEntry> _feedProvider;
        private readonly ISelectableDataProvider<FeedLastUpdatedTimestampEntry> _feedLastUpdatedTimestampProvider;

        /// <summary>
        /// Construct the feed data store service instance
        /// </summary>
        /// <param name="feedProvider">Feed provider.</param>
        /// <param name="feedLastUpdatedTimestampProvider">Feed last updated timestamp provider.</param>
        public FeedDataStore(
            ISelectableDataProvider<FeedPackageEntry> feedProvider,
            ISelectableDataProvider<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestampProvider)
        {
            _feedProvider = feedProvider ?? throw new System.ArgumentNullException(nameof(feedProvider));
            _feedLastUpdatedTimestampProvider = feedLastUpdatedTimestampProvider ?? throw new System.ArgumentNullException(nameof(feedLastUpdatedTimestampProvider));
        }

        // <inheritdoc />
        public async System.Threading.Tasks.Task DeleteFeedsPackages(
            System.Collections.Generic.IEnumerable<FeedData> feeds)
        {
            // The URIs are copied into a list once, so the feeds sequence is enumerated a single
            // time and both delete predicates test against the same fixed collection.
            var feedUris = new System.Collections.Generic.List<string>(feeds.Select(feed => feed.Uri));

            await _feedLastUpdatedTimestampProvider.Delete(feed => feedUris.Contains(feed.Uri));
            await _feedProvider.Delete(feed => feedUris.Contains(feed.Uri));
        }

        // <inheritdoc />
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<FeedLastUpdatedTimestampEntry>> GetFeedLastUpdatedTimestamp(
            System.Collections.Generic.IEnumerable<string> feedUris)
        {
            return await _feedLastUpdatedTimestampProvider.Get(match: feed => feedUris.Contains(feed.Uri));
        }

        // <inheritdoc />
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<FeedPackageEntry>> GetFeedsPackages(
            Expression<System.Func<FeedPackageEntry, bool>> match,
            System.Collections.Generic.IEnumerable<string> fields)
        {
            // Caller field names get the "Package." prefix and the key fields are added, so
            // ["Description", "Name"] becomes {Package.Description, Package.Name, Uri,
            // Package.Version}, with the set dropping the duplicate name; a null field list stays
            // null and is passed on as null.
            System.Collections.Generic.HashSet<string> fieldsPath = fields?.Select(f => "Package." + f)
                .Append("Uri")
                .Append("Package.Name")
                .Append("Package.Version")
                .ToHashSet();

            return _feedProvider.Get(match, fieldsPath);
        }

        // <inheritdoc />
        public async System.Threading.Tasks.Task UpdateFeedsPackages(
            System.Collections.Generic.IEnumerable<FeedPackageEntry> feeds,
            System.Collections.Generic.IEnumerable<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestamps)
        {
            var feedLastUpdatedTimestampsToRemove = new System.Collections.Generic.List<string>(feedLastUpdatedTimestamps.Select(feed => feed.Uri));
            await _feedLastUpdatedTimestampProvider.Delete(feed => feedLastUpdatedTimestampsToRemove.Contains(feed.Uri));

            // Package entries are cleared for every Uri in either input, so with feeds for A and B
            // and timestamps for A and C, the packages of A, B and C are deleted and C is left
            // with only its new timestamp.
            var feedsToRemove = new System.Collections.Generic.HashSet<string>(feeds.Select(feed => feed.Uri).Concat(feedLastUpdatedTimestampsToRemove));
            await _feedProvider.Delete(feed => feedsToRemove.Contains(feed.Uri));

            await _feedProvider.Insert(feeds);
            await _feedLastUpdatedTimestampProvider.Insert(feedLastUpdatedTimestamps);
        }
    }
}
