/*
 * Probes package feed URIs over HTTP and reports each feed's Last-Modified time. GetFeedsTimestamp
 * blocks on GetFeedsHttpContent. That method rewrites each URI to point at Packages.gz and sends
 * one request per feed in parallel through a single HttpClient with a 3-second timeout. It
 * collects (original URI, content) pairs in a concurrent bag. A feed whose URI is not http or
 * https, or whose request fails with one of the filtered exceptions, gets null content and
 * therefore a null timestamp. ConcurrentBag gives no ordering guarantee, so the result order need
 * not match the input order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using NationalInstruments.Skyline.Salt.Repository.Model.v2.Feed;

namespace NationalInstruments.Skyline.Salt.Core.Feed
{
    public class FeedHttpClient : IFeedHttpClient
    {
        private const string RepoPackagesGzFileName = "Packages.gz";
        private const string RepoPackagesFileName = "Packages";
        private const string GZipExtension = ".gz";
        private const string UriSeparator = "/";
        

        public IEnumerable<FeedLastUpdatedTimestampEntry> GetFeedsTimestamp(IEnumerable<string> feedUris)
        {
            // GetAwaiter().GetResult() blocks the calling thread. An exception that escapes the
            // per-feed filter surfaces here unwrapped, not as an AggregateException.
            var responses = GetFeedsHttpContent(feedUris, HttpMethod.Head).GetAwaiter().GetResult();
            var ret = new List<FeedLastUpdatedTimestampEntry>();
            foreach (Tuple<string, HttpContent> response in responses)
            {
                if (response.Item2 != null)
                {
                    // LastModified is null when the server sends no Last-Modified header. The
                    // content is disposed right away because only its headers are used.
                    ret.Add(new FeedLastUpdatedTimestampEntry(response.Item1, response.Item2.Headers.LastModified));
                    response.Item2.Dispose();
                }
                else
                {
                    ret.Add(new FeedLastUpdatedTimestampEntry(response.Item1, null));
                }
            }
            return ret;
        }

        private async Task<ConcurrentBag<Tuple<string, HttpContent>>> GetFeedsHttpContent(IEnumerable<string> feedUris, HttpMethod httpMethod)
        {

            var feedsTask = new List<Task>();
            // One client is shared by every request. Its 3000 ms timeout applies to each request,
            // and a timeout surfaces as TaskCanceledException, which is caught below.
            var client = new HttpClient { Timeout = TimeSpan.FromMilliseconds(3000.00) };
            ConcurrentBag<Tuple<string, HttpContent>> feedsContent = new ConcurrentBag<Tuple<string, HttpContent>>();

            foreach (var feedUri in feedUris)
            {
                // Each URI gets its own Task.Run, so the requests overlap instead of running one
                // after another.
                feedsTask.Add(Task.Run(async () =>
                {
                    try
                    {
                        // new Uri throws UriFormatException for a relative or malformed string
                        // such as "feeds/x". The catch below records that feed with null content.
                        var feedNormalizedUri = new Uri(NormalizeRepositoryUri(feedUri));
                        // Other schemes, such as file, skip the request and are recorded with null
                        // content.
                        if (feedNormalizedUri.Scheme == Uri.UriSchemeHttps || feedNormalizedUri.Scheme == Uri.UriSchemeHttp)
                        {
                            var httpRequest = new HttpRequestMessage(httpMethod, feedNormalizedUri);
                            HttpResponseMessage response = await client.SendAsync(httpRequest).ConfigureAwait(false);
                            // SendAsync does not throw on non-success status codes, so a 404
                            // response is still recorded with its content and headers.
                            feedsContent.Add(new Tuple<string, HttpContent>(feedUri, response.Content));
                        }
                        else
                        {
                            feedsContent.Add(new Tuple<string, HttpContent>(feedUri, null));
                        }
                    }
                    catch (Exception e) when (e is TaskCanceledException || e is ArgumentException || e is UriFormatException
                                            || e is ArgumentNullException || e is InvalidOperationException || e is HttpRequestException)
                    {
                        feedsContent.Add(new Tuple<string, HttpContent>(feedUri, null));
                    }
                }));
            }

            try
            {
                // If any task throws an exception outside the filter, WhenAll rethrows it here.
                // The finally block still disposes the client first.
                await Task.WhenAll(feedsTask).ConfigureAwait(false);
            }
            finally
            {
                client.Dispose();
            }
            return feedsContent;
        }

        /// <summary>
        /// We always want to get the Packages.gz, and we allow users to specify different feeds. 
        /// if the user provide a folder, we adding "Packages.gz" to it, if it's a file, we move it to "Packages.gz" if needed
        /// an empty uri is invalid.
        /// </summary>
        /// <param name="uri">
        /// a uri to a feed repository, can end with Packages, Packages.gz, or be a path. we're taking Packages.gz since it's a smaller file
        /// </param>
        /// <returns>
        /// a uri to a feed repository ending with Packages.gz
        /// </returns>
        internal string NormalizeRepositoryUri(string uri)
        {
            string fileName = Path.GetFileName(uri);
            string ret = uri;
            if (fileName.Equals(RepoPackagesGzFileName, StringComparison.Ordinal))
            {
                return ret;
            }

            if (fileName.Equals(RepoPackagesFileName, StringComparison.Ordinal))
            {
                ret += GZipExtension;
            }
            else
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    ret += RepoPackagesGzFileName;
                }
                else
                {
                    ret += UriSeparator + RepoPackagesGzFileName;
                }
            }
            return ret;
        }
    }
}
