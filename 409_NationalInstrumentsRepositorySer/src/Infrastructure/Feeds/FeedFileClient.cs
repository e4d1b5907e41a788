/*
 * Reads feeds and packages from the local file system through the same interface as the network
 * clients. Feed content is wrapped in a gzip decompressing stream, while package content is
 * returned raw. A file or directory that does not exist is logged and yields nulls instead of an
 * exception; other I/O errors still propagate.
 */
namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Threading.Tasks;
    using NationalInstruments.SystemLink.Logging;

    public class FeedFileClient : IFeedClient
    {
        private readonly ILogger _logger;

        public FeedFileClient(ILogger logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// The caller owns the returned stream. The reported length is the size of the compressed
        /// file on disk, not the number of decompressed bytes.
        /// </summary>
        public Task<(Stream, long?)> GetFeedContent(string feedUri)
        {
            try
            {
                var fileInfo = new FileInfo(feedUri);
                var inputStream = fileInfo.OpenRead();
                var gzipStream = new GZipStream(inputStream, CompressionMode.Decompress);
                // Only file and directory not-found errors are caught below; errors such as denied
                // access reach the caller.
                return Task.FromResult<(Stream, long?)>((gzipStream, fileInfo.Length));
            }
            catch (FileNotFoundException)
            {
                _logger.LogInfo("File not found to read content: " + feedUri);
                return Task.FromResult<(Stream?, long?)>((null, null));
            }
            catch (DirectoryNotFoundException)
            {
                _logger.LogInfo("File not found to read content: " + feedUri);
                return Task.FromResult<(Stream?, long?)>((null, null));
            }
        }

        /// <summary>
        /// Returns null when the file is missing, so callers can tell an absent feed from one with
        /// a timestamp.
        /// </summary>
        public Task<DateTimeOffset?> GetFeedLastModified(string feedUri)
        {
            if (!File.Exists(feedUri))
            {
                _logger.LogInfo("File not found to read last modified timestamp: " + feedUri);
                return Task.FromResult<DateTimeOffset?>(null);
            }
            // The UTC DateTime becomes a DateTimeOffset with a zero offset.
            var lastModified = File.GetLastWriteTimeUtc(feedUri);
            return Task.FromResult<DateTimeOffset?>(lastModified);
        }

        public Task<(Stream, long?)> GetPackageContent(string uri)
        {
            try
            {
                var fileInfo = new FileInfo(uri);
                var inputStream = fileInfo.OpenRead();
                // The file stream is returned without decompression, and its length is the file
                // size.
                return Task.FromResult<(Stream, long?)>((inputStream, fileInfo.Length));
            }
            catch (FileNotFoundException)
            {
                _logger.LogInfo("File not found to read content: " + uri);
                return Task.FromResult<(Stream?, long?)>((null, null));
            }
            catch (DirectoryNotFoundException)
            {
                _logger.LogInfo("File not found to read content: " + uri);
                return Task.FromResult<(Stream?, long?)>((null, null));
            }
        }
    }
}
