namespace NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed
{
    using System;

    /// <summary>
    /// Contains information about a feed.
    /// </summary>
    public class FeedLastUpdatedTimestampEntry
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeedLastUpdatedTimestampEntry"/> class.
        /// </summary>
        /// <param name="uri">A URI to the feed.</param>
        /// <param name="lastUpdatedTimestamp">The time the feed was last updated.</param>
        public FeedLastUpdatedTimestampEntry(string uri, DateTimeOffset? lastUpdatedTimestamp)
        {
            Uri = uri;
            LastUpdatedTimestamp = lastUpdatedTimestamp;
        }

        /// <summary>
        /// Uri of the feed
        /// </summary>
        public string Uri { get; set; }

        /// <summary>
        /// Last updated timestamp of the feed
        /// </summary>
        public DateTimeOffset? LastUpdatedTimestamp { get; set; }

        /// <summary>
        /// Clone method.
        /// </summary>
        /// <returns>Cloned object.</returns>
        public object Clone()
        {
            return new FeedLastUpdatedTimestampEntry(Uri, LastUpdatedTimestamp);
        }
    }
}
