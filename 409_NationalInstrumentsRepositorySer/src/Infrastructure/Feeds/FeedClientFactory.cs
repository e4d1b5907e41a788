/*
 * Chooses one of three injected feed clients from the scheme of a feed address. Http and https
 * share one client, ftp uses a second, and file uses the third. Any other scheme, or text that is
 * not an absolute URI, raises NotSupportedException instead of returning a client.
 */
using System;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    public class FeedClientFactory : IFeedClientFactory
    {
        private readonly IFeedClient _httpClient;
        private readonly IFeedClient _ftpClient;
        private readonly IFeedClient _fileClient;

        public FeedClientFactory(IFeedClient httpClient,
                                 IFeedClient ftpClient,
                                 IFeedClient fileClient)
        {
            _httpClient = httpClient;
            _ftpClient = ftpClient;
            _fileClient = fileClient;
        }

        public IFeedClient GetFeedClient(string uri)
        {
            // Relative paths such as "feeds/Packages.gz" fail here. A rooted Windows path such as
            // "C:\feeds\Packages.gz" parses with the file scheme and so reaches the file client.
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var feedUri))
            {
                throw new NotSupportedException("Feed uri is not supported: " + uri);
            }

            if (feedUri.Scheme == Uri.UriSchemeHttps
                || feedUri.Scheme == Uri.UriSchemeHttp)
            {
                return _httpClient;
            }
            else if (feedUri.Scheme == Uri.UriSchemeFtp)
            {
                return _ftpClient;
            }
            else if (feedUri.Scheme == Uri.UriSchemeFile)
            {
                return _fileClient;
            }
            else
                throw new NotSupportedException("Feed uri scheme '" + feedUri.Scheme + "' is not supported: " + uri);
        }
    }
}
