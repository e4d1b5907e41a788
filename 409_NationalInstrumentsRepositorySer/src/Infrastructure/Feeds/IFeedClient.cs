using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace NationalInstruments.RepositoryService.WebApi.Infrastructure.Feeds
{
    /// <summary>
    /// Interface to represent a feed client that can be used to retrieve
    /// information about a feed.
    /// </summary>
    public interface IFeedClient
    {
        /// <summary>
        /// Returns the last modified timestamp in universal time of the content at the provided Uri.
        /// </summary>
        /// <param name="feedUri"></param>
        /// <returns>Null if the Uri is not a file, URL, or UNC path.</returns>
        /// <exception cref="WebException">Request to retrieve last modified time failed.</exception>
        /// <exception cref="InvalidOperationException">Response from request could not be parsed.</exception>
        Task<DateTimeOffset?> GetFeedLastModified(string feedUri);

        /// <summary>
        /// Returns network stream and length of the content at the provided Uri.
        ///
        /// Important! You are responsible for closing the Stream.
        /// </summary>
        /// <param name="feedUri"></param>
        /// <exception cref="WebException">Request to retrieve content failed.</exception>
        /// <exception cref="NotSupportedException">Request is for a unsupported feed type.</exception>
        Task<(Stream contentStream, long? contentLength)> GetFeedContent(string feedUri);

        /// <summary>
        /// Returns network stream representing package content at the provided Uri.
        ///
        /// Important! You are responsible for closing the Stream.
        /// </summary>
        /// <exception cref="WebException">Request to retrieve content failed.</exception>
        /// <exception cref="NotSupportedException">Request is for a unsupported feed type.</exception>
        Task<(Stream contentStream, long? contentLength)> GetPackageContent(string uri);
    }
}
