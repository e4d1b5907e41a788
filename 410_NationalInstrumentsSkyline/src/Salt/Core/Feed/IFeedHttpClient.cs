using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    /// <summary>
    /// Interface used to abstract http based access on external ressource.
    /// </summary>
    public interface IFeedHttpClient
    {
        /// <summary>
        /// Gets all the feeds objects corresponding to the given list of feeds uris.
        /// </summary>
        /// <param name="feedUris">the uri of the feeds.</param>
        /// <returns>An IEnumerable of <see cref="FeedLastUpdatedTimestampEntry"/> matching both feeds and packages.</returns>
        IEnumerable<FeedLastUpdatedTimestampEntry> GetFeedsTimestamp(IEnumerable<string> feedUris);
    }
}
