using NationalInstruments.LicenseManagement.Engine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace App.Activation
{
    /// <summary>
    /// Shared HTTP client for the licence server; every public send method goes through
    /// SendWithRetryAsync, so all of them share the same retry rules and the same timeout.
    /// </summary>
    internal static class LicenseServerClient
    {
        private static HttpClient _httpClient;

        public enum HeaderKind
        {
            Accept = 0,
            Authorization = 1,
            CacheControl = 2,
            CustomHeader = 3,
        }

        #region Static Methods

        static LicenseServerClient()   //static constructor
        {
            // OR-ing in Tls12 keeps whatever protocols were already enabled process-wide instead
            // of replacing them.
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;

            //Create single instance of HttpClient. Setting the instance to static
            //prevents it from being disposed when this component is closed,
            //which enables it to be re-used for repeated requests.
            _httpClient = new HttpClient();

            // Without a stored preference the HttpClient default timeout stays in force; the value
            // is read once here, so later changes to the preference do not affect this client.
            Double? httpclientTimeout = new HttpClientTimeoutUserPreference().HttpClientTimeout;
            if (httpclientTimeout.HasValue)
            {
                _httpClient.Timeout = TimeSpan.FromSeconds(httpclientTimeout.Value);
            }
        }

        /// <summary>
        /// Returns the timeout used for requests.
        /// </summary>
        public static TimeSpan GetTimeout()
        {
            return _httpClient.Timeout;
        }

        // GET

        /// <summary>
        /// Sends a GET request to the supplied URI, waits for it and returns the response body as a string.
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <returns>The string value of the response body.</returns>
        public static string GetString(string uri)
        {
            // Task.Run moves the async call off the caller's context before blocking on Result, so
            // a UI or single-threaded caller does not wait on a continuation that needs its own
            // thread. Failures come out wrapped in AggregateException.
            return Task.Run(() => GetStringAsync(uri, CancellationToken.None)).Result;
        }

        /// <summary>
        /// Asynchronously sends a GET request to the supplied URI and returns the response body as a string.
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="ct">CancellationToken to potentially cancel the request.</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> GetStringAsync(string uri, CancellationToken ct)
        {
            return await GetWithHeadersAsync(uri, null, ct);
        }

        /// <summary>
        /// Asynchronously sends a GET request to the supplied URI along with the supplied headers and returns the response body as a string.
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="headers">An IEnumerable of key-value pairs that map to header values, where the key is a HeaderKind enum and the value is a string.</param>
        /// <param name="ct">CancellationToken to potentially cancel the request.</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> GetWithHeadersAsync(string uri, IEnumerable<KeyValuePair<HeaderKind, string>> headers, CancellationToken ct)
        {
            // A factory is passed rather than a request because a sent HttpRequestMessage cannot
            // be sent again; each retry builds a fresh one.
            return await SendWithRetryAsync(() =>
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);
                AddHeaders(request, headers);
                return request;
            }, ct);
        }

        // POST

        /// <summary>
        /// Sends a POST request to the supplied URI along with the supplied content, waits for it and returns the response body as a string.
        /// The request content is serialized as Form-URL-Encoded (content type: application/x-www-form-urlencoded).
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="content">A Dictionary of key-value pairs that provide the Form-URL-Encoded content.</param>
        /// <returns>The string value of the response body.</returns>
        public static string PostForm(string uri, Dictionary<string, string> content)
        {
            return Task.Run(() => PostFormCancellableAsync(uri, content, CancellationToken.None)).Result;
        }

        /// <summary>
        /// Sends a POST request to the supplied URI along with the supplied headers and content, waits for it and returns the response body as a string.
        /// The request content is serialized as Form-URL-Encoded (content type: application/x-www-form-urlencoded).
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="headers">An IEnumerable of key-value pairs that map to header values, where the key is a HeaderKind enum and the value is a string.</param>
        /// <param name="content">A Dictionary of key-value pairs that provide the Form-URL-Encoded content.</param>
        /// <returns>The string value of the response body.</returns>
        public static string PostFormWithHeaders(string uri, IEnumerable<KeyValuePair<HeaderKind, string>> headers, Dictionary<string, string> content)
        {
            return Task.Run(() => PostFormWithHeadersAsync(uri, headers, content, CancellationToken.None)).Result;
        }

        /// <summary>
        /// Asynchronously sends a POST request to the supplied URI along with the supplied content, and returns the response body as a string.
        /// The request content is serialized as Form-URL-Encoded (content type: application/x-www-form-urlencoded).
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="content">A Dictionary of key-value pairs that provide the Form-URL-Encoded content.</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> PostFormAsync(string uri, Dictionary<string, string> content)
        {
            return await PostFormCancellableAsync(uri, content, CancellationToken.None);
        }

        /// <summary>
        /// Asynchronously sends a POST request to the supplied URI along with the supplied content, and returns the response body as a string.
        /// The request content is serialized as Form-URL-Encoded (content type: application/x-www-form-urlencoded).
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="content">A Dictionary of key-value pairs that provide the Form-URL-Encoded content.</param>
        /// <param name="ct">CancellationToken to potentially cancel the request.</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> PostFormCancellableAsync(string uri, Dictionary<string, string> content, CancellationToken ct)
        {
            return await PostFormWithHeadersAsync(uri, null, content, ct);
        }

        /// <summary>
        /// Asynchronously sends a POST request to the supplied URI along with the supplied headers and content,
        /// and returns the response body as a string.
        /// The request content is serialized as Form-URL-Encoded (content type: application/x-www-form-urlencoded).
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="headers">An IEnumerable of key-value pairs that map to header values, where the key is a HeaderKind enum and the value is a string.</param>
        /// <param name="content">A Dictionary of key-value pairs that provide the Form-URL-Encoded content.</param>
        /// <param name="ct">CancellationToken to potentially cancel the request.</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> PostFormWithHeadersAsync(string uri, IEnumerable<KeyValuePair<HeaderKind, string>> headers, Dictionary<string, string> content, CancellationToken ct)
        {
            return await SendWithRetryAsync(() =>
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri);
                HttpContent httpContent = new FormUrlEncodedContent(content);
                request.Content = httpContent;
                AddHeaders(request, headers);
                return request;
            }, ct);
        }

        /// <summary>
        /// Asynchronously sends a POST request to the supplied URI along with the supplied headers and content,
        /// and returns the response body as a string.
        /// </summary>
        /// <param name="uri">The URI to which you are sending the request.</param>
        /// <param name="headers">An IEnumerable of key-value pairs that map to header values, where the key is a HeaderKind enum and the value is a string.</param>
        /// <param name="content">A string body of content.</param>
        /// <param name="ct">CancellationToken to potentially cancel the request</param>
        /// <returns>The string value of the response body.</returns>
        public static async Task<string> PostStringAsync(string uri, IEnumerable<KeyValuePair<HeaderKind, string>> headers, string content, CancellationToken ct)
        {
            return await SendWithRetryAsync(() =>
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri);
                // The body is sent as UTF-8 text, with the media type taken from the resource
                // string.
                HttpContent jsonContent = new StringContent(content, Encoding.UTF8, po.ResourceStrings.Gb());
                request.Content = jsonContent;
                AddHeaders(request, headers);
                return request;
            }, ct);
        }

        /// <summary>
        /// Sends the request built by the factory and retries some failures. Unauthorized and
        /// InternalServerError responses, and connection-aborted socket errors, share one counter
        /// capped at 3, so a request is sent at most four times for those causes. Errors that are
        /// logged and not retried return null instead of throwing, so callers must handle a null
        /// body.
        /// </summary>
        private static async Task<string> SendWithRetryAsync(Func<HttpRequestMessage> requestFactory, CancellationToken ct)
        {
            int retryCount = 0;
            bool firstConnectionFailure = true;
            string responseBody = null;
            HttpRequestMessage request = null;
            bool retry;
            do
            {
                retry = false;
                try
                {
                    request = requestFactory();
                    // Cancellation through ct is rethrown from the catch below. A timeout raises
                    // OperationCanceledException while ct is not cancelled, so it is logged and
                    // gives null.
                    HttpResponseMessage response = await _httpClient.SendAsync(request, ct);
                    if (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        if (retryCount < 3)
                        {
                            retryCount++;
                            retry = true;
                        }
                    }
                    // This still runs when a retry has been scheduled, so a 401 or 500 throws here
                    // and lands in the general catch. With no other handling the body stays null
                    // and retry stays true.
                    response.EnsureSuccessStatusCode();
                    responseBody = await response.Content.ReadAsStringAsync();
                }
                catch (OperationCanceledException ex)
                {
                    // Rethrows only caller cancellation; the timeout case falls through to
                    // logging.
                    ct.ThrowIfCancellationRequested();
                    Logger.LogException(po.ResourceStrings.GC() + ex.Message, new object[] { ex });
                }
                catch (Exception ex)
                {
                    // The request is non-null only after the factory has run, so a failure inside
                    // the factory itself is just logged.
                    if (request != null && h.A(ex.InnerException as WebException))
                    {
                        bool handled;
                        // The first connection failure and later ones are passed to the handler
                        // with different arguments. Whether to try again depends only on its
                        // result, not on retryCount, so this path has no cap of its own.
                        if (firstConnectionFailure)
                        {
                            handled = h.A(request.RequestUri, h.ql.fO);
                            firstConnectionFailure = false;
                        }
                        else
                        {
                            handled = h.A(request.RequestUri, h.ql.fo);
                        }
                        // When the handler reports the failure as handled, the loop stops and null
                        // is returned.
                        retry = !handled;
                    }
                    else
                    {
                        Logger.LogException(po.ResourceStrings.GC() + ex.Message, new object[] { ex });
                        // The chain matches only HttpRequestException wrapping IOException
                        // wrapping SocketException with ConnectionAborted; any other nesting is
                        // logged and not retried.
                        if ((((ex as HttpRequestException)?.InnerException as IOException)?.InnerException as SocketException)?.SocketErrorCode == SocketError.ConnectionAborted && retryCount < 3)
                        {
                            retryCount++;
                            retry = true;
                        }
                    }
                }
                finally
                {
                    // Each attempt disposes its own request. On later attempts the variable holds
                    // a new request, so no request is disposed twice while still needed.
                    request?.Dispose();
                }
            } while (retry);

            return responseBody;
        }

        /// <summary>
        /// A null headers sequence adds nothing. Accept values accumulate, while Authorization and
        /// CacheControl are overwritten, so the last pair of each kind wins.
        /// </summary>
        private static void AddHeaders(HttpRequestMessage request, IEnumerable<KeyValuePair<HeaderKind, string>> headers)
        {
            if (headers != null)
            {
                foreach (KeyValuePair<HeaderKind, string> header in headers)
                {
                    switch (header.Key)
                    {
                        case HeaderKind.Accept:
                            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(header.Value));
                            break;

                        case HeaderKind.Authorization:
                            request.Headers.Authorization = new AuthenticationHeaderValue(po.ResourceStrings.ax(), header.Value);
                            break;

                        case HeaderKind.CacheControl:
                            // Boolean.Parse throws FormatException for anything other than "true"
                            // or "false" (case-insensitive), and the factory call is inside the
                            // retry try, so that error is logged and the request returns null.
                            request.Headers.CacheControl = new CacheControlHeaderValue { NoCache = Boolean.Parse(header.Value) };
                            break;

                        case HeaderKind.CustomHeader:
                            // Every CustomHeader pair uses the same header name, so several pairs
                            // add several values under that name.
                            request.Headers.Add(po.ResourceStrings.aY(), header.Value);
                            break;

                        default:
                            throw new ArgumentException(po.ResourceStrings.ay());
                    }
                }
            }
        }
        #endregion
    }
}
