/*
 * Immutable outcome of parsing one feed, pairing the feed with its package entries and an error
 * code. FeedParser leaves the error null on success and sets ParseError with an empty package list
 * on failure.
 */
using System.Collections.Generic;
using NationalInstruments.SystemLink.ServiceBase.ErrorHandling;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class ParserResult
    {
        public ParserResult(FeedLastUpdatedTimestampEntry feed, IEnumerable<PackageEntry> packages, ErrorCode error = null)
        {
            Feed = feed;
            Packages = packages;
            Error = error;
        }

        public FeedLastUpdatedTimestampEntry Feed { get; }
        public IEnumerable<PackageEntry> Packages { get; }
        public ErrorCode Error { get; }
    }
}
