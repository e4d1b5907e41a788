using System;
using System.Net;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// A feed of the target as it was first found (<see cref="OriginalFeed"/>) and as it stands now
    /// (<see cref="ActiveFeed"/>, redirected to the host's feed server or the same), with what can reach it.
    /// </summary>
    public class FeedRedirectPair
    {
        public FeedRedirectPair(SoftwareFeed originalFeed, SoftwareFeed activeFeed)
        {
            OriginalFeed = originalFeed;
            ActiveFeed = activeFeed;
        }

        public SoftwareFeed OriginalFeed { get; }

        public SoftwareFeed ActiveFeed { get; }

        /// <summary>Gets or sets whether the target reaches the active feed.</summary>
        public bool CanTargetAccessFeed { get; set; }

        /// <summary>Gets or sets whether the host reaches the original feed, so that it can serve it as a proxy.</summary>
        public bool CanHostProxyOriginalFeed { get; set; }

        /// <summary>Gets or sets whether the host's local repository holds the original feed.</summary>
        public bool ExistsInHostRepository { get; set; }

        /// <summary>Gets whether the target can reach the feed through the host, as a proxy or from its repository.</summary>
        public bool CanTargetAccessFeedUsingHost => CanHostProxyOriginalFeed || ExistsInHostRepository;

        /// <summary>Gets whether the active feed points at the feed server at <paramref name="serverAddress"/>.</summary>
        public bool IsRedirectedTo(IPEndPoint serverAddress)
        {
            return Uri.TryCreate(ActiveFeed.Uri, UriKind.Absolute, out var uri)
                && uri.Port == serverAddress.Port
                && IPAddress.TryParse(uri.Host, out var host)
                && host.Equals(serverAddress.Address);
        }
    }
}
