/*
 * Builds a picture of the target's enabled feeds and points the ones the target can't reach at the
 * host's feed server. A query walks each enabled feed and records three checks into AllFeeds:
 * whether the target reaches the feed as it now stands, whether the host reaches the original
 * feed, and whether the host's repository holds it. The redirect and lookup methods work only from
 * that last snapshot, so a query must run first. Before a redirect overwrites a feed,
 * _originalFeeds stores that feed under its name, and cleanup writes those stored feeds back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// Reads the target's enabled feeds and what reaches them, and redirects the unreachable ones to the host's feed
    /// server (by the proxy address the feed host gives each feed), remembering the original feeds to restore them.
    /// </summary>
    public class FeedAccessor : IFeedAccessor
    {
        private readonly ISoftwareFeedManager _feedManager;
        private readonly FeedConnectivityChecker _connectivityChecker;
        private readonly ISystemUtilities _systemUtilities;
        /// <summary>
        /// Keyed by feed name and holding the feed as it was before any redirect. An entry is
        /// removed only once its restore has gone through.
        /// </summary>
        private readonly Dictionary<string, SoftwareFeed> _originalFeeds = new Dictionary<string, SoftwareFeed>();

        public FeedAccessor(
            ISoftwareFeedManager feedManager,
            FeedConnectivityChecker connectivityChecker,
            ISystemConfigurationSession session,
            ISshSession sshSession,
            ISystemUtilities systemUtilities)
        {
            _feedManager = feedManager;
            _connectivityChecker = connectivityChecker;
            _systemUtilities = systemUtilities;
        }

        /// <summary>
        /// Starts empty, so GetInaccessibleFeeds before any query yields nothing. Each query
        /// replaces it whole.
        /// </summary>
        public IEnumerable<FeedRedirectPair> AllFeeds { get; private set; } = Enumerable.Empty<FeedRedirectPair>();

        public async Task<FeedAccessibility> QueryFeedAccessibilityAsync(IFeedHost feedHost, CancellationToken cancellationToken)
        {
            var feeds = (await _feedManager.GetSoftwareFeedsAsync().ConfigureAwait(false)).Where(f => f.IsEnabled);
            var pairs = new List<FeedRedirectPair>();
            foreach (var feed in feeds)
            {
                // A feed that is already redirected is mapped back to the feed stored under its
                // name. The host and repository checks then use the original URI, while the target
                // check uses the current one.
                var original = _originalFeeds.TryGetValue(feed.Name, out var redirected) ? redirected : feed;
                // A proxy is used only when the original URI parses as absolute and the utilities
                // report a proxy for it. Otherwise it is null and the host goes direct.
                var proxy = Uri.TryCreate(original.Uri, UriKind.Absolute, out var originalUri) && _systemUtilities.TryGetProxyUri(originalUri, out var proxyUri)
                    ? proxyUri
                    : null;
                // The initializer's awaits run in order, so each feed's three checks finish before
                // the next feed starts.
                pairs.Add(new FeedRedirectPair(original, feed)
                {
                    CanTargetAccessFeed = await _connectivityChecker.CanTargetAccessFeedAsync(feed.Uri, cancellationToken).ConfigureAwait(false),
                    CanHostProxyOriginalFeed = await _connectivityChecker.CanHostAccessFeedAsync(original.Uri, proxy, cancellationToken).ConfigureAwait(false),
                    ExistsInHostRepository = feedHost.DoesFeedUriExistInLocalRepository(original.Uri),
                });
            }
            AllFeeds = pairs;

            // All() on an empty list is true, so a target with no enabled feeds counts as fully
            // accessible. For example, with three feeds of which one is reachable, this fails and
            // the next line gives Some.
            if (pairs.All(p => p.CanTargetAccessFeed))
            {
                return FeedAccessibility.All;
            }
            return pairs.Any(p => p.CanTargetAccessFeed) ? FeedAccessibility.Some : FeedAccessibility.None;
        }

        public async Task<FeedAccessibility> QueryAccessibilityWithCleanupIfNeededAsync(IFeedHost feedHost, CancellationToken cancellationToken)
        {
            // Restores only when something was redirected and the server that served it is gone;
            // otherwise the target's feeds would keep pointing at nothing.
            if (_originalFeeds.Count > 0 && !feedHost.IsWebServerRunning)
            {
                await CleanupTargetFeedsAsync().ConfigureAwait(false);
            }
            return await QueryFeedAccessibilityAsync(feedHost, cancellationToken).ConfigureAwait(false);
        }

        public IEnumerable<FeedRedirectPair> GetInaccessibleFeeds()
        {
            return AllFeeds.Where(f => !f.CanTargetAccessFeed);
        }

        public IPAddress FindRoutableHostAddressForTarget()
        {
            return _connectivityChecker.FindRoutableHostAddress();
        }

        public Task ModifyTargetFeedsForLocalRepositoryAsync(IPEndPoint serverAddress, IFeedHost feedHost)
        {
            // Takes the unreachable feeds that the repository holds. ToList fixes the set before
            // the feeds are rewritten.
            return RedirectAsync(GetInaccessibleFeeds().Where(f => f.ExistsInHostRepository).ToList(), serverAddress, feedHost);
        }

        public async Task<IEnumerable<string>> ModifyTargetFeedsForProxyAsync(IPEndPoint serverAddress, IFeedHost feedHost)
        {
            var proxied = GetInaccessibleFeeds().Where(f => f.CanHostProxyOriginalFeed).ToList();
            await RedirectAsync(proxied, serverAddress, feedHost).ConfigureAwait(false);
            // Among the feeds just redirected, returns the original URIs of those the repository
            // lacks, which the server has to fetch from the original.
            return proxied.Where(f => !f.ExistsInHostRepository).Select(f => f.OriginalFeed.Uri).ToList();
        }

        public async Task CleanupTargetFeedsAsync()
        {
            // Works on a copy because entries are removed inside the loop. A restore that throws
            // leaves its entry and later ones in place for the next cleanup.
            foreach (var redirected in _originalFeeds.ToList())
            {
                await _feedManager.ModifySoftwareFeedAsync(redirected.Key, redirected.Value).ConfigureAwait(false);
                _originalFeeds.Remove(redirected.Key);
            }
        }

        private async Task RedirectAsync(IReadOnlyList<FeedRedirectPair> feeds, IPEndPoint serverAddress, IFeedHost feedHost)
        {
            // Relies on the proxy URIs coming back one per feed in the same order, so
            // hostedUris[i] belongs to feeds[i].
            var hostedUris = feedHost.GenerateProxyFeedUris(serverAddress, feeds.Select(f => f.OriginalFeed.Uri)).ToList();
            for (var i = 0; i < feeds.Count; i++)
            {
                var active = feeds[i].ActiveFeed;
                // Only the first original is kept, so a feed redirected again still restores to
                // where it started.
                if (!_originalFeeds.ContainsKey(active.Name))
                {
                    _originalFeeds.Add(active.Name, feeds[i].OriginalFeed);
                }
                // The replacement keeps the feed's name and trust flag, takes the hosted URI, and
                // is enabled.
                await _feedManager.ModifySoftwareFeedAsync(active.Name, new SoftwareFeed(active.Name, hostedUris[i], true, active.IsTrusted)).ConfigureAwait(false);
            }
        }
    }
}
