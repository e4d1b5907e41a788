namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// Interface to represent a factory that can produce <see cref="IFeedClient"/>s.
    /// </summary>
    public interface IFeedClientFactory
    {
        /// <summary>
        /// Returns an <see cref="IFeedClient"/> suitable for interacting
        /// with a feed at the specified URI.
        /// </summary>
        /// <param name="uri">URI of the feed.</param>
        IFeedClient GetFeedClient(string uri);
    }
}
