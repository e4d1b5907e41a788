using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Reads the target's software feeds, finds which of them the target and the host can reach, and points the
    /// unreachable ones at the host's feed server and back.
    /// </summary>
    public interface IFeedAccessor
    {
        /// <summary>Gets the feeds found by the last query.</summary>
        IEnumerable<FeedRedirectPair> AllFeeds { get; }

        /// <summary>Queries the feeds and how far the target reaches them.</summary>
        Task<FeedAccessibility> QueryFeedAccessibilityAsync(IFeedHost feedHost, CancellationToken cancellationToken);

        /// <summary>Like <see cref="QueryFeedAccessibilityAsync"/>, after restoring feeds left redirected to a server that no longer runs.</summary>
        Task<FeedAccessibility> QueryAccessibilityWithCleanupIfNeededAsync(IFeedHost feedHost, CancellationToken cancellationToken);

        /// <summary>Gets the feeds of the last query that the target can't reach.</summary>
        IEnumerable<FeedRedirectPair> GetInaccessibleFeeds();

        /// <summary>Finds the host's address on the route to the target.</summary>
        IPAddress FindRoutableHostAddressForTarget();

        /// <summary>Points the unreachable feeds that the local repository holds at the feed server.</summary>
        Task ModifyTargetFeedsForLocalRepositoryAsync(IPEndPoint serverAddress, IFeedHost feedHost);

        /// <summary>Points the unreachable feeds that the host reaches at the feed server; returns those whose metadata the repository lacks.</summary>
        Task<IEnumerable<string>> ModifyTargetFeedsForProxyAsync(IPEndPoint serverAddress, IFeedHost feedHost);

        /// <summary>Points every redirected feed back at its original location.</summary>
        Task CleanupTargetFeedsAsync();
    }
}
