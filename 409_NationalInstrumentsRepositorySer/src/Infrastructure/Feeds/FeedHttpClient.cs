/*
 * Fetches feeds and packages over HTTP with a shared HttpClient. GET requests read only the
 * headers before returning the body stream, so content is streamed to the caller rather than
 * buffered. A HEAD request supplies the Last-Modified value. Request failures and cancellations
 * are logged and turned into nulls.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Net.Http;
    using System.Threading.Tasks;
    using NationalInstruments.SystemLink.Logging;

    public class FeedHttpClient : IFeedClient
    {
        private readonly HttpClient _httpClient;
        private readonly ILogger _logger;

        public FeedHttpClient(HttpClient httpClient, ILogger logger)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public async Task<(Stream, long?)> GetFeedContent(string feedUri)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, feedUri);
            try
            {
                // ResponseHeadersRead makes the call return once the headers arrive, leaving the
                // body to be read through the returned stream.
                var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    // A failed response is released here, and the next line then throws
                    // HttpRequestException, which the catch below turns into nulls.
                    response.Dispose();
                }
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStreamAsync();
                // The reported length comes from the Content-Length header, so it counts
                // compressed bytes and is null when the header is absent.
                return (new GZipStream(content, CompressionMode.Decompress), response.Content.Headers.ContentLength);
            }
            catch (TaskCanceledException exception)
            {
                _logger.LogInfo($"Error downloading feed content from {feedUri}: {exception}");
                return (null, null);
            }
            catch (HttpRequestException exception)
            {
                _logger.LogInfo($"Downloading feed content from {feedUri} timed out: {exception}");
                return (null, null);
            }
        }

        public async Task<DateTimeOffset?> GetFeedLastModified(string feedUri)
        {
            var request = new HttpRequestMessage(HttpMethod.Head, feedUri);
            try
            {
                var response = await _httpClient.SendAsync(request).ConfigureAwait(false);
                // Returns null when the server sends no Last-Modified header. The status code is
                // not checked here.
                return response.Content.Headers.LastModified;
            }
            catch (TaskCanceledException exception)
            {
                _logger.LogInfo($"Error retrieving last modified header from feed {feedUri}: {exception}");
                return null;
            }
            catch (HttpRequestException exception)
            {
                _logger.LogInfo($"Retrieved last modified header from feed {feedUri} timed out: {exception}");
                return null;
            }
        }

        public async Task<(Stream, long?)> GetPackageContent(string uri)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            try
            {
                // Same header-first streaming and failure handling as GetFeedContent, but the body
                // is returned without decompression.
                var response = await _httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    response.Dispose();
                }
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStreamAsync();
                return (content, response.Content.Headers.ContentLength);
            }
            catch (TaskCanceledException exception)
            {
                _logger.LogInfo($"Error downloading package content from {uri}: {exception}");
                return (null, null);
            }
            catch (HttpRequestException exception)
            {
                _logger.LogInfo($"Downloading package content from {uri} timed out: {exception}");
                return (null, null);
            }
        }
    }
}
