using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public interface IFeedDataStore
    {
        /// <summary>
        /// gets the feed last modified timestamp of specified feed uris
        /// </summary>
        /// <param name="feedUris">list of feeds</param>
        /// <returns>an enumerable of feed last timestamp entries</returns>
        Task<IEnumerable<FeedLastUpdatedTimestampEntry>> GetFeedLastUpdatedTimestamp(
            IEnumerable<string> feedUris);

        /// <summary>
        /// Deletes all the packages of the specified <see cref="FeedData"/>.
        /// If a feed package entry is all for an artifact, it gets deleted.
        /// Otherwise, the passed in artifact is simply removed from the entry.
        /// </summary>
        /// <param name="feeds">the list of <see cref="FeedData"/> whose <see cref="FeedPackageEntry"/> has to be deleted</param>
        /// <returns></returns>
        Task DeleteFeedsPackages(IEnumerable<FeedData> feeds);

        /// <summary>
        /// gets a IEnumerable of FeedPackageEntry that match the specified search criteria,
        /// only show the attributes specified in fields. Only show the unique packages
        /// exclude the packages that shows multiple times under different feeds reference.
        /// </summary>
        /// <param name="match">expression to search feed packages</param>
        /// <param name="fields">fields to show</param>
        /// <returns>an enumerable of <see cref="FeedPackageEntry"/></returns>
        Task<IEnumerable<FeedPackageEntry>> GetFeedsPackages(
            Expression<Func<FeedPackageEntry, bool>> match,
            IEnumerable<string> fields);

        /// <summary>
        /// updates timestamps for the specfied feed uris if they exist.
        /// otherwise creates a new timestamp entry for the ones that don't exist.
        /// updates the specified feeds' packages and their associated artifacts
        /// the list of artifacts for a single package needs to be recreated from scratch
        /// so that multiple update operations on the same package from the same feeds don't lead to
        /// multiple artifacts being present from the same feed.
        /// </summary>
        /// <param name="feeds"> specified feeds</param>
        /// <param name="feedLastUpdatedTimestamps">timestamps for the specified feeds</param>
        /// <returns></returns>
        Task UpdateFeedsPackages(
            IEnumerable<FeedPackageEntry> feeds,
            IEnumerable<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestamps);
    }
}
