/*
 * Fetches feeds and packages over FTP. Content is downloaded through the injected WebClient, and
 * the modification time is read with a separate MDTM request. A WebException is logged and turned
 * into nulls, matching the not-found results of the other clients.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Net;
    using System.Threading.Tasks;
    using NationalInstruments.SystemLink.Logging;

    public class FeedFtpClient : IFeedClient
    {
        private readonly WebClient _client;
        private readonly ILogger _logger;

        public FeedFtpClient(WebClient client, ILogger logger)
        {
            _client = client ?? throw new ArgumentNullException(nameof(client));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task<(Stream, long?)> GetFeedContent(string feedUri)
        {
            try
            {
                // The download is disposed after copying. The in-memory buffer is what gets
                // returned, so the whole compressed feed is held in memory.
                using var content = await _client.OpenReadTaskAsync(feedUri);
                var memoryStream = new MemoryStream();
                content.CopyTo(memoryStream);
                // The position is rewound so that decompression starts at the first buffered byte.
                // The returned length is the compressed byte count.
                memoryStream.Position = 0;
                var gzipStream = new GZipStream(memoryStream, CompressionMode.Decompress);
                return (gzipStream, memoryStream.Length);
            }
            catch (WebException exception)
            {
                _logger.LogInfo($"Error downloading feed content from {feedUri}: {exception}");
                return (null, null);
            }
        }

        public async Task<DateTimeOffset?> GetFeedLastModified(string feedUri)
        {
            var request = WebRequest.Create(feedUri);
            // MDTM is the FTP command that asks the server for a file's modification time.
            request.Method = "MDTM";
            try
            {
                using var response = (await request.GetResponseAsync()) as FtpWebResponse;
                return response.LastModified;
            }
            catch (WebException exception)
            {
                _logger.LogInfo($"Error retrieving last modified header from feed {feedUri}: {exception}");
                return null;
            }
        }

        public async Task<(Stream, long?)> GetPackageContent(string uri)
        {
            try
            {
                // The network stream is returned unbuffered. Its length is given only when the
                // stream can seek, and null otherwise.
                var content = await _client.OpenReadTaskAsync(uri);
                return (content, content.CanSeek ? content.Length : null);
            }
            catch (WebException exception)
            {
                _logger.LogInfo($"Error downloading package content from {uri}: {exception}");
                return (null, null);
            }
        }
    }
}
