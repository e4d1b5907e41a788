using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    /// <summary>
    /// Interface used to abstract the query and persistence of the Latest known feed objects.
    /// </summary>
    public interface IFeedDataStore
    {
        /// <summary>
        /// Gets all the <see cref="FeedPackageEntry"/> corresponding to the given list of feeds.
        /// </summary>
        /// <param name="feedUris">the uri of the feeds we want to match the packages to.</param>
        /// <returns>An IEnumerable of <see cref="FeedPackageEntry"/> matching both feeds and packages.</returns>
        IEnumerable<FeedPackageEntry> GetFeedsPackages(IEnumerable<string> feedUris);

        /// <summary>
        /// Gets all the <see cref="PackageEntry"/> corresponding to the given list of feeds.
        /// </summary>
        /// <param name="feedUris">the uri of the feeds.</param>
        /// <returns>An IEnumerable of <see cref="PackageEntry"/> matched to the given feeds.</returns>
        IEnumerable<PackageEntry> GetPackages(IEnumerable<string> feedUris);

        /// <summary>
        /// Gets all the <see cref="FeedLastUpdatedTimestampEntry"/> corresponding to the given list of feeds.
        /// </summary>
        /// <param name="feedUris">the uri of the feeds.</param>
        /// <returns>An IEnumerable of <see cref="FeedLastUpdatedTimestampEntry"/> matched to the given feeds.</returns>
        IEnumerable<FeedLastUpdatedTimestampEntry> GetFeedLastUpdatedTimestamp(IEnumerable<string> feedUris);

        /// <summary>
        /// Marks the Given <see cref="FeedPackageEntry"/> and <see cref="FeedLastUpdatedTimestampEntry"/> as latest known feed objects in the datastore.
        /// </summary>
        /// <param name="feeds">An IEnumerable of <see cref="FeedPackageEntry"/> to update.</param>
        /// <param name="feedLastUpdatedTimestamps">An IEnumerable of <see cref="FeedLastUpdatedTimestampEntry"/> to update.</param>
        void UpdateFeedsPackages(IEnumerable<FeedPackageEntry> feeds, IEnumerable<FeedLastUpdatedTimestampEntry> feedLastUpdatedTimestamps);
    }
}
