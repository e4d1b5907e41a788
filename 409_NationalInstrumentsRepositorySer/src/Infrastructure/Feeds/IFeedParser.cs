using System.IO;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// The timestamp entry identifies the feed being parsed, and the caller still owns and must
    /// close the content stream.
    /// </summary>
    public interface IFeedParser
    {
        /// <summary>
        /// Parse a repository feed control file into a feed entry
        ///
        /// Important! You are responsible for closing the Stream.
        /// </summary>
        /// <exception cref="FeedParserException">Feed could not be parsed.</exception>
        ParserResult ParseFeed(FeedLastUpdatedTimestampEntry feed, Stream content);
    }
}
