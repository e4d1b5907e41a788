using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    /// <summary>
    /// Defines the methods available for system source feeds (aka repository).
    /// </summary>
    public interface IFeedFacade
    {
        /// <summary>
        /// Gets the packages listed in the configured software source feeds that matches the given feeds uris and os architectures.
        /// </summary>
        /// <param name="feedUris">feeds uris defining where the packages should be searched for.</param>
        /// <param name="osArchitectures">the target architectures of the packages to return.</param>
        /// <returns>An <see cref="IEnumerable{PackageEntry}"/> which represents the collection of packages known from the backend datastore.</returns>
        IEnumerable<PackageEntry> GetPackagesFromFeeds(IEnumerable<string> feedUris, IEnumerable<string> osArchitectures);

        /// <summary>
        /// Refetch the all the packages listed in the configured software source feeds.
        /// If the packages are modified the feed last updated timestamp will be incremented. 
        /// </summary>
        /// <param name="feedUris">Feed uris defining where the feeds should be refetched.</param>
        void RefreshPackagesFromFeeds(IEnumerable<string> feedUris);
    }
}
