/*
 * Looks up a web search URL for a query from an XML service and opens it. SearchAsync calls the
 * query overload of GetSearchUrlInternalAsync, which builds the service URL from a shared entry
 * point on a background activity. The Uri overload then sends a GET with a key header and a
 * five-second timeout, and ParseSearchUrlFromResponseAsync reads a "url" element from the reply.
 * Connection, timeout, lookup and parse failures are turned into SearchException, which
 * SearchAsync logs before showing a message box.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Search.Plugins.Resources;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup
{
    internal static class SearchPelnoNixHelper
    {
        /// <summary>
        /// In milliseconds; used as HttpClient.Timeout, so a slower request ends as a
        /// TaskCanceledException.
        /// </summary>
        private static readonly int RequestTimeOut = 5000;
        private static readonly string SearchServiceId = "nilv_search_rest";

        /// <summary>
        /// Only SearchException is handled here; any other exception faults the returned task.
        /// </summary>
        internal static async Task SearchAsync(string query, ICompositionHost host)
        {
            try
            {
                var searchUrl = await GetSearchUrlInternalAsync(query, host);
                LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, searchUrl);
            }
            catch (SearchException e)
            {
                SearchEventSource.Log.SearchFailed(e);
                NIMessageBox.Show(LocalizedStrings.UnableFindPelnoNixErrorId);
            }
        }

        /// <summary>
        /// Gets the web search url for the on-prem product.
        /// Uses an XML service url constructed from a shared Entry point public id, that returns the URL.
        /// </summary>
        private static async Task<Uri> GetSearchUrlInternalAsync(string query, ICompositionHost host)
        {
            return await GetSearchUrlInternalAsync(query, host, null);
        }

        // pass in TestHttpMessageHandler to avoid making real xml service requests in tests
        internal static async Task<Uri> GetSearchUrlInternalAsync(string query, ICompositionHost host,
            HttpMessageHandler testHttpMessageHandler)
        {
            Uri searchUrl = null;
            // The URL is assigned inside the background lambda, so searchUrl stays null unless
            // that lambda completes its assignment.
            await host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync(
                "Get the search vendor.example url on background thread", async () =>
                {
                    searchUrl = await GetSearchUrlInternalAsync(CreateSearchServiceUrl(host, query),
                        host, testHttpMessageHandler);
                });
            return searchUrl;
        }

        internal static async Task<Uri> GetSearchUrlInternalAsync(Uri url, ICompositionHost host,
            HttpMessageHandler testHttpMessageHandler)
        {
            try
            {
                // A supplied handler replaces the real network transport; in both cases the client
                // is disposed after this single request.
                using (var httpClient =
                       testHttpMessageHandler == null ? new HttpClient() : new HttpClient(testHttpMessageHandler))
                {
                    var optOut = PelnoNixProductServices.GetRoutingServiceClientKey(host);
                    httpClient.DefaultRequestHeaders.Add("X-NI-API-KEY", optOut);
                    httpClient.Timeout = TimeSpan.FromMilliseconds(RequestTimeOut);
                    var response = await httpClient.GetAsync(url);
                    // A non-success status throws HttpRequestException, which the first catch
                    // wraps.
                    response.EnsureSuccessStatusCode();
                    return await ParseSearchUrlFromResponseAsync(response);
                }
            }
            catch (HttpRequestException e)
            {
                throw new SearchException("Failed to connect to vendor.example web service url " + url, e);
            }
            catch (TaskCanceledException e)
            {
                throw new SearchException("Requesting " + url + " timed out", e);
            }
        }

        private static Uri CreateSearchServiceUrl(ICompositionHost host, string query)
        {
            var entryPoint = PelnoNixProductServices.GetServiceEntryPoint(host, SearchServiceId);
            // A missing entry point fails before any request is sent.
            if (entryPoint == null)
                throw new SearchException("Failed to get service entry point for service id " + SearchServiceId);

            var encodedQuery = System.Web.HttpUtility.UrlEncode(query);
            // For example, the query "a b" is encoded to "a+b", giving entryPoint +
            // "/query/en-US/globalresults.xml?query=a+b"; the locale segment is fixed.
            var url = entryPoint + "/query/en-US/globalresults.xml?query=" + encodedQuery;
            Uri uri;
            // An invalid URL is reported and then thrown as SearchException.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                // The bad URL is both reported and thrown, so SearchAsync still shows its message.
                Log.ReportError(3803608921u, url + " is not a valid uri.");
                throw new SearchException(url + " is not a valid uri.");
            }
            return uri;
        }

        internal static async Task<Uri> ParseSearchUrlFromResponseAsync(HttpResponseMessage httpResponseMessage)
        {
            var content = httpResponseMessage.Content;
            if (content == null)
                throw new SearchException("Response content is null");

            try
            {
                var responseContent = await content.ReadAsStringAsync();
                // Only a direct child named "url" of the root element is read, whatever the root
                // is called.
                var url = XElement.Parse(responseContent).Element("url");
                if (url == null)
                    throw new SearchException("Failed to find url element from response: " + responseContent);

                // The SearchException for a missing element is raised inside this try, so the
                // filter below may wrap it again along with XML or URI format errors.
                return new Uri(url.Value);
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                throw new SearchException("Failed to parse search vendor.example url", ex);
            }
        }
    }
}
