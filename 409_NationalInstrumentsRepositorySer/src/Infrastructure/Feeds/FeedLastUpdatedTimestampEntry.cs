/*
 * Holds one feed's last-updated timestamp, keyed by the feed Uri; the timestamp may be null.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedLastUpdatedTimestampEntry
    {
        public FeedLastUpdatedTimestampEntry(string uri, System.DateTimeOffset? lastUpdatedTimestamp)
        {
            Uri = uri;
            LastUpdatedTimestamp = lastUpdatedTimestamp;
        }

        public string Uri { get; set; }
        public System.DateTimeOffset? LastUpdatedTimestamp { get; set; }
        /// <summary>
        /// Clone copies both values into a new instance; string and DateTimeOffset? are immutable,
        /// so the copy shares no mutable state with the original.
        /// </summary>
        public object Clone() => new FeedLastUpdatedTimestampEntry(Uri, LastUpdatedTimestamp);
    }
}
