/*
 * Declares one asynchronous operation that takes feed entries carrying last-updated timestamps and
 * yields a single ParserResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    public interface IFeedParser
    {
        Task<ParserResult> ParseFeeds(IEnumerable<FeedLastUpdatedTimestampEntry> feedsToParse);
    }
}
