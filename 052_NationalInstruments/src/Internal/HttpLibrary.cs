using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;

namespace NationalInstruments.Internal
{
    internal static class HttpLibrary
    {
        private static readonly Encoding _defaultEncoding = System.Text.Encoding.UTF8;

        private static readonly IHttpRequestHandler _defaultRequestHandler = new DefaultHttpRequestHandler();
        private static readonly IHttpRequestHandler _browserRequestHandler = new BrowserHttpRequestHandler();

        /// <summary>
        /// This applies to the whole request, including the upload and the reply headers. Reading
        /// the body afterwards is not timed.
        /// </summary>
        private const int ResponseTimeout = 30000; // timeout for the request in milliseconds

        /// <summary>
        /// Gets a string from HTTP response byte array using given content type
        /// </summary>
        /// <param name="contentType">Content-Type echoed back by HTTP server</param>
        /// <param name="response">Server response as bytes</param>
        /// <returns>Response as string</returns>
        internal static string GetResponseAsString(string contentType, byte[] response)
        {
            // A null or empty body returns String.Empty, never null.
            if (response != null && response.Length > 0)
            {
                Encoding decodingType = _defaultEncoding;
                if (null != contentType)
                {
                    // The header is split on separators and spaces, so "text/html;
                    // charset=ISO-8859-1" yields the token "charset", and the token that follows
                    // it is taken as the name. A quoted value keeps its quotes, fails lookup, and
                    // falls back to UTF-8. The match on "charset" is case-sensitive.
                    string[] splitString = contentType.Split(new char[] { ';', ',', '=', ' ' });
                    bool isCharSet = false;
                    string charSet = null;
                    foreach (string s in splitString)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            if (isCharSet)
                            {
                                charSet = s;
                                break;
                            }
                            if (s == "charset")
                                isCharSet = true;
                        }
                    }
                    if (charSet != null)
                    {
                        // An unknown or unsupported character set name falls back to UTF-8 instead
                        // of failing the call.
                        try 
                        { 
                            decodingType = System.Text.Encoding.GetEncoding(charSet); 
                        }
                        catch (ArgumentException) { }
                        catch (NotSupportedException) { }
                    }
                }

                // Try to detect presence of unicode BOM in response and skip it
                int trimOffset = 0;
                // The bytes are dropped only if they exactly match the chosen encoding's preamble,
                // for example EF BB BF for UTF-8. Otherwise, or if the reply is shorter than the
                // preamble, all bytes are decoded.
                byte[] contentPreamble = decodingType.GetPreamble();
                if (contentPreamble != null && contentPreamble.Length > 0 && 
                    response.Length >= contentPreamble.Length)
                {
                    int i;
                    for (i = 0; i < contentPreamble.Length; i++)
                        if (contentPreamble[i] != response[i])
                            break;
                    if (i == contentPreamble.Length)
                        trimOffset = contentPreamble.Length;
                }

                return decodingType.GetString(response, trimOffset, response.Length - trimOffset);
            }

            return String.Empty;
        }

        /// <summary>
        /// Gets the response as byte array and the response of the server as string.
        /// </summary>
        /// <param name="uri">URI of the file to be downloaded</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">The file data, as string</param>
        public static void GetString(string uri, string[] requestHeaders, out int statusCode,
            out string contentType, out string[] responseHeaders, out string responseBody)
        {
            byte[] responseBodyBytes = null;
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpMethod.Get.Verb, uri, requestHeaders, null, 
                out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
            // The warning is thrown only after every out value has been filled, so a caller that
            // catches it still gets the status, headers and decoded body. In the Browser variants,
            // any warning is dropped without being thrown.
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Gets the response of server as byte array.
        /// </summary>
        /// <param name="uri">URI of the file to be downloaded</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">The file content as byte array</param>
        public static void GetBytes(string uri, string[] requestHeaders, out int statusCode,
            out string contentType, out string[] responseHeaders, out byte[] responseBody)
        {
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Get.Verb, uri, requestHeaders, null, 
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Uploads data to server in string format, and gets the response of server as a string.
        /// </summary>
        /// <param name="uri">URI to send the data to</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="requestBody">Contents of the file to upload</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Result as a string, or empty string if no result</param>
        public static void PostString(string uri, string[] requestHeaders, string requestBody, out int statusCode,
            out string contentType, out string[] responseHeaders, out string responseBody)
        {
            byte[] requestBodyBytes = null, responseBodyBytes = null;
            Exception warning = null;

            // UTF-8 is always used for the request body, whatever Content-Type header the caller
            // passes. GetBytes throws on a null body, before any request is made.
            requestBodyBytes = _defaultEncoding.GetBytes(requestBody);

            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Post.Verb, uri, requestHeaders, requestBodyBytes, 
                out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Uploads data to server in byte array format, and gets the response of server as a byte array.
        /// </summary>
        /// <param name="uri">URI of the file to be uploaded</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="requestBody">Contents of the file to upload</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Response as byte array</param>
        public static void PostBytes(string uri, string[] requestHeaders, byte[] requestBody, out int statusCode,
            out string contentType, out string[] responseHeaders, out byte[] responseBody)
        {
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Post.Verb, uri, requestHeaders, requestBody, 
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Uploads data to server in string format, and gets the response of server as a string.
        /// </summary>
        /// <param name="uri">URI to send the data to</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="requestBody">Contents of the file to upload</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Result as a string, or empty string if no result</param>
        public static void PutString(string uri, string[] requestHeaders, string requestBody, out int statusCode,
            out string contentType, out string[] responseHeaders, out string responseBody)
        {
            byte[] requestBodyBytes = null, responseBodyBytes = null;
            Exception warning = null;

            requestBodyBytes = _defaultEncoding.GetBytes(requestBody);

            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Put.Verb, uri, requestHeaders, requestBodyBytes, 
                out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Uploads data to server in byte array format, and gets the response of server as a byte array.
        /// </summary>
        /// <param name="uri">URI of the file to be uploaded</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="requestBody">Contents of the file to upload</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Response as byte array</param>
        public static void PutBytes(string uri, string[] requestHeaders, byte[] requestBody, out int statusCode,
            out string contentType, out string[] responseHeaders, out byte[] responseBody)
        {
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Put.Verb, uri, requestHeaders, requestBody, 
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Deletes the specified URI from server, and gets the response of server as a string.
        /// </summary>
        /// <param name="uri">URI to be deleted</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Result as a string, or empty string if no result</param>
        public static void DeleteString(string uri, string[] requestHeaders, out int statusCode,
            out string contentType, out string[] responseHeaders, out string responseBody)
        {
            byte[] responseBodyBytes = null;
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Delete.Verb, uri, requestHeaders, null, 
                out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Deletes the specified URI from server, and gets the response of server as a byte array
        /// </summary>
        /// <param name="uri">URI to be deleted</param>
        /// <param name="requestHeaders">Request headers to make the HTTP request with</param>
        /// <param name="statusCode">HTTP status code of the response</param>
        /// <param name="contentType">Content type of response body</param>
        /// <param name="responseHeaders">String array of HTTP headers on response</param>
        /// <param name="responseBody">Response as byte array</param>
        public static void DeleteBytes(string uri, string[] requestHeaders, out int statusCode,
            out string contentType, out string[] responseHeaders, out byte[] responseBody)
        {
            Exception warning = null;
            ProcessRequest(_defaultRequestHandler, HttpLibrary.HttpMethod.Delete.Verb, uri, requestHeaders, null, 
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
            if (warning != null) throw warning;
        }

        /// <summary>
        /// Unlike the other public methods, the Browser variants never throw HTTP error warnings.
        /// The caller has to check statusCode itself.
        /// </summary>
        public static void GetStringBrowser(string uri, out int statusCode,
            out string contentType, out string responseBody)
        {
            string[] responseHeaders = null;
            byte[] responseBodyBytes = null;
            Exception warning = null;
            ProcessRequest(_browserRequestHandler, HttpLibrary.HttpMethod.Get.Verb, uri, null, null,
                out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
        }


        public static void GetBytesBrowser(string uri, out int statusCode,
            out string contentType, out byte[] responseBody)
        {
            string[] responseHeaders = null;
            Exception warning = null;
            ProcessRequest(_browserRequestHandler, HttpLibrary.HttpMethod.Get.Verb, uri, null, null,
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
        }

        public static void PostStringBrowser(string uri, string[] requestHeaders, string requestBody, out int statusCode,
            out string contentType, out string responseBody)
        {
            string[] responseHeaders = null;
            byte[] requestBodyBytes = null, responseBodyBytes = null;
            Exception warning = null;

            requestBodyBytes = _defaultEncoding.GetBytes(requestBody);

            ProcessRequest(_browserRequestHandler, HttpLibrary.HttpMethod.Post.Verb, uri, requestHeaders,
                requestBodyBytes, out statusCode, out contentType, out responseHeaders, out responseBodyBytes, out warning);
            responseBody = GetResponseAsString(contentType, responseBodyBytes);
        }

        public static void PostBytesBrowser(string uri, string[] requestHeaders, byte[] requestBody, out int statusCode,
            out string contentType, out byte[] responseBody)
        {
            string[] responseHeaders = null;
            Exception warning = null;
            ProcessRequest(_browserRequestHandler, HttpLibrary.HttpMethod.Post.Verb, uri, requestHeaders, requestBody, 
                out statusCode, out contentType, out responseHeaders, out responseBody, out warning);
        }

        /// <summary>
        /// Low level function to handle the POST/ GET/ PUT/ DELETE request,
        /// parse the response given by the server, and handle connection exceptions.
        /// </summary>
        /// <param name="handler">Request handler to use (browser/ default)</param>
        /// <param name="method">string containing one of the supported HTTP verbs</param>
        /// <param name="uriStr">string containing the remote URI</param>
        /// <param name="requestHeaders">string array of HTTP header:value pairs</param>
        /// <param name="requestBody">byte array containing the request body</param>
        /// <param name="statusCode">int containing the HTTP status code returned by the server</param>
        /// <param name="contentType">Content type of the response</param>
        /// <param name="responseHeaders">HTTP response headers</param>
        /// <param name="responseBody">byte array containing the response body</param>
        /// <param name="warning">Exception containing any warning generated during processing</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="TODO")]
        private static void ProcessRequest(IHttpRequestHandler handler, string method, string uriStr,
            string[] requestHeaders, byte[] requestBody, out int statusCode, out string contentType,
            out string[] responseHeaders, out byte[] responseBody, out Exception warning)
        {
            if (uriStr == null)
                throw new ArgumentNullException("uriStr");
            if (method == null)
                throw new ArgumentNullException("method");
            // Two checks are needed here. IsWellFormedUriString rejects strings that are not
            // absolute or not escaped, and the constructor may still throw, so its exception is
            // mapped to the same ArgumentException.
            if (!Uri.IsWellFormedUriString(uriStr, UriKind.Absolute))
                throw new ArgumentException("Invalid URI specified", "uriStr");

            Uri uri = null;
            try { uri = new Uri(uriStr, UriKind.Absolute); }
            catch (UriFormatException) { throw new ArgumentException("Invalid URI specified", "uriStr"); }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
                throw new NotSupportedException("Unsupported URI scheme (Not HTTP / HTTPS)");

            // The out values are cleared only after the argument checks. They must be assigned
            // before any later throw can leave the method.
            statusCode = 0;
            contentType = null;
            responseHeaders = null;
            responseBody = null;
            warning = null;

            // Create web request
            HttpWebRequest request = handler.CreateHttpRequest(uri);

            // Set HTTP method
            HttpMethod httpMethod = null;
            Dictionary<string, HttpMethod> _supportedMethods = handler.GetSupportedHttpMethods();
            // The verb is upper-cased so that any case matches the dictionary keys. The browser
            // handler accepts only GET and POST, so PUT or DELETE through it throws
            // NotSupportedException.
            method = method.ToUpper(CultureInfo.InvariantCulture);
            if (_supportedMethods.ContainsKey(method))
                httpMethod = _supportedMethods[method];
            if (httpMethod == null)
                throw new NotSupportedException("Unsupported HTTP method/ verb");
            // GET and DELETE with a non-null body are refused before anything is sent. An empty
            // array counts as a body.
            if (!httpMethod.HasContentBody && requestBody != null)
                throw new ProtocolViolationException("The chosen HTTP method doesn't support a request body");
            request.Method = httpMethod.Verb;

            // Set HTTP headers
            if (requestHeaders != null)
            {
                foreach (string headerKeyVal in requestHeaders)
                {
                    // An entry must look like "Name:value" with a non-empty name. Entries with no
                    // colon, a leading colon, or nothing after the colon are skipped without a
                    // warning. The value keeps any leading space after the colon.
                    int headerSplitIndex = headerKeyVal.IndexOf(':');
                    if (headerSplitIndex > 0 && headerSplitIndex < headerKeyVal.Length)
                    {
                        string headerKey = headerKeyVal.Substring(0, headerSplitIndex);
                        if (headerSplitIndex < headerKeyVal.Length - 1)
                        {
                            string headerVal = headerKeyVal.Substring(headerSplitIndex + 1);
                            Exception ex = null;
                            try
                            {
                                handler.SetRequestHeader(request, headerKey, headerVal);
                            }
                            catch (ArgumentException e) { ex = e; }
                            catch (InvalidOperationException e) { ex = e; }
                            // A header that is rejected does not stop the request. Only the last
                            // rejected header is kept as the warning, and an HTTP error later
                            // replaces it.
                            if (ex != null) 
                                warning = new WebException("Could not set header " + headerKey, ex);
                        }
                    }
                }
            }

            // Prepare request
            HttpRequestState requestState = new HttpRequestState(request, requestBody);
            // With a body, the request stream is opened first and the response is requested from
            // its callback. Without a body, the response is requested directly.
            if (requestBody != null)
            {
                request.BeginGetRequestStream(new AsyncCallback(OnRequestStreamCompleted), requestState);
            }
            else
            {
                request.BeginGetResponse(new AsyncCallback(OnResponseCompleted), requestState);
            }

            // Wait for response
            bool gotResponse = requestState.WaitHandle.WaitOne(ResponseTimeout);
            if (!gotResponse)
            {
                // Timed out
                requestState.TimedOut = true;
                request.Abort();
                throw new WebException("HTTP request timed out", WebExceptionStatus.RequestCanceled);
            }
            ((IDisposable)requestState.WaitHandle).Dispose();

            // Handle exceptions
            bool responseIsValidResponse = false;
            if (requestState.Error != null)
            {
                // The browser stack reports a refused cross-domain call or a missing policy file
                // as a SecurityException. It is wrapped so callers only need to handle
                // WebException for connection problems.
                if (requestState.Error is SecurityException)
                    throw new WebException("Cannot connect to server, or missing/ invalid policy file.", requestState.Error);
                // An error with a reply attached, such as a 404 or 500, becomes a warning, and the
                // reply is still read below. An error without a reply, or of any other type, is
                // thrown at once.
                if (requestState.Error is WebException && requestState.Response != null)
                {
                    // Important: This Warning here is set even if all required data is not available in
                    // response. Please see note below about "Late binding 404 errors". So, in case of 
                    // such errors, status code with "NotFound" will be set, but content type and response
                    // body will be empty
                    warning = requestState.Error;
                    responseIsValidResponse = true;
                }
                else
                    throw requestState.Error;
            }

            // Process response
            if (gotResponse)
            {
                HttpWebResponse response = requestState.Response;

                // IMPORTANT
                // There are scenarios in the Silverlight browser stack where we may throw an exception from the 
                // asynchronous callback of "GetResponse" (-> OnResponseCompleted), instead of setting an error on 
                // the response object. These scenarios are late-binding errors in the original response (which was 
                // a redirect). Currently, we do not get notified of these errors either from response status code 
                // member functions, or from the response stream itself. 
                // In such cases, we throw a WebException with status code = WebExceptionStatus.ProtocolError, and 
                // response property set to valid data we encountered. This will be stored in the "Error" field of 
                // the "WebAsyncState" class. Below we assume that this is a Silverlight browser late binding
                // error which occurs only if returned status code is 404.
                // Be sure to include a regression test if this logic needs to modified/ bugfixed.
                contentType = response.ContentType;
                statusCode = (int)response.StatusCode;
                // The browser handler returns null here, so the Browser methods never have
                // headers.
                responseHeaders = handler.GetResponseHeaders(response);

                try
                {
                    Stream stream = response.GetResponseStream();

                    // Read response only if content length is greater than zero
                    if (response.ContentLength == 0 || stream == null)
                    {
                        responseBody = new byte[0];
                    }
                    else
                    {
                        // Since response.ContentLength may be inaccurate sometimes, read into MemoryStream
                        // and convert to byte array
                        using (MemoryStream buf = new MemoryStream())
                        {
                            byte[] b = new byte[4096];
                            int bytesRead;
                            // This reads until Read returns 0. The trailing Write of 0 bytes on the
                            // last pass has no effect.
                            do
                            {
                                bytesRead = stream.Read(b, 0, b.Length);
                                buf.Write(b, 0, bytesRead);
                            } while (bytesRead > 0);
                            responseBody = buf.ToArray();
                        }
                    }
                }
                finally
                {
                    // Release request resources
                    response.Close();
                }
            }

            // Create warning from HTTP status code if required
            if (responseIsValidResponse && warning != null && statusCode != 0)
            {
                string warningSt = "HTTP Status Code: " + statusCode;
                // Codes that HttpStatusCode does not name, such as 599, get only the number.
                if (Enum.IsDefined(typeof(HttpStatusCode), statusCode))
                {
                    // Insert spaces into prose names of codes as per http://www.w3.org/Protocols/rfc2616/rfc2616-sec10.html
                    string statusCodeName = Enum.GetName(typeof(HttpStatusCode), statusCode);
                    StringBuilder sb = new StringBuilder();
                    // This splits the enum name before each capital after the first. For example
                    // "NotFound" gives "Not Found", and "InternalServerError" gives "Internal
                    // Server Error". s marks the start of the current word, and when i reaches the
                    // length, the last word is appended without a trailing space.
                    for (int i = 1, s = 0; i <= statusCodeName.Length; i++)
                    {
                        if (i == statusCodeName.Length)
                            sb.Append(statusCodeName.Substring(s));
                        else if (Char.IsUpper(statusCodeName[i]))
                        {
                            sb.Append(statusCodeName.Substring(s, i - s));
                            sb.Append(' ');
                            s = i;
                        }
                    }
                    warningSt += " (" + sb.ToString() + ")";
                }
                warningSt += "\n\n" + warning.Message;
                warning = new WebException(warningSt, warning);
            }
        }

        // Called when request stream is ready to store request bytes
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions caught to handle on originating thread")]
        private static void OnRequestStreamCompleted(IAsyncResult result)
        {
            HttpRequestState state = (HttpRequestState)result.AsyncState;
            if (!state.TimedOut)
            {
                try
                {
                    Stream buf = state.Request.EndGetRequestStream(result);
                    try
                    {
                        buf.Write(state.RequestBody, 0, state.RequestBody.Length);
                    }
                    finally
                    {
                        buf.Close();
                    }
                }
                catch (Exception ex)
                {
                    state.Error = ex;
                }
                finally
                {                  
                    // The handle is set only on error. On success the wait continues until
                    // OnResponseCompleted sets it, so the 30 second limit covers both the upload
                    // and the reply.
                    if (state.Error != null)
                    {
                        // Error
                        state.WaitHandle.Set();
                    }
                    else
                    {
                        // Server response
                        state.Request.BeginGetResponse(new AsyncCallback(OnResponseCompleted), state);
                    }
                }
            }
        }

        // Called when response/ error is received
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions caught to handle on originating thread")]
        private static void OnResponseCompleted(IAsyncResult result)
        {
            HttpRequestState state = (HttpRequestState)result.AsyncState;
            if (!state.TimedOut)
            {
                try
                {
                    state.Response = (HttpWebResponse)state.Request.EndGetResponse(result);
                }
                catch (WebException wex)
                {
                    // A WebException from a non-success status still carries the server's reply.
                    // Keeping it here lets ProcessRequest report the status, headers and body and
                    // treat the error as a warning rather than a failure.
                    state.Response = wex.Response as HttpWebResponse;
                    state.Error = wex;
                }
                catch (Exception ex)
                {
                    state.Error = ex;
                }

                state.WaitHandle.Set();
            }
        }

        /// <summary>
        /// Represents a HTTP request in progress.
        /// </summary>
        private class HttpRequestState
        {
            public HttpRequestState(HttpWebRequest request, byte[] requestBody)
            {
                Request = request;
                RequestBody = requestBody;
                WaitHandle = new ManualResetEvent(false);
            }

            public HttpWebRequest Request { get; private set; }
            public byte[] RequestBody { get; private set; }
            public ManualResetEvent WaitHandle { get; private set; }

            public HttpWebResponse Response { get; set; }
            public Exception Error { get; set; }
            public bool TimedOut { get; set; }
        }

        /// <summary>
        /// Encapsulation of supported HTTP method and verb
        /// </summary>
        private class HttpMethod
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification="TODO")]
            private static Dictionary<string, HttpMethod> _supportedMethods = new Dictionary<string, HttpMethod>();
            public static readonly HttpMethod Get = new HttpMethod("GET", false);
            public static readonly HttpMethod Put = new HttpMethod("PUT", true);
            public static readonly HttpMethod Post = new HttpMethod("POST", true);
            public static readonly HttpMethod Delete = new HttpMethod("DELETE", false);

            private string _verb;
            private bool _hasContentBody;

            public string Verb { get { return _verb; } }
            public bool HasContentBody { get { return _hasContentBody; } }

            public HttpMethod(string verb, bool hasContentBody)
            {
                _verb = verb;
                _hasContentBody = hasContentBody;
            }
        }

        /// <summary>
        /// A request handler implementations for performing 
        /// synchronous/ asynchronous HTTP requests on non-browser
        /// clients using HttpWebRequest.
        /// </summary>
        private class DefaultHttpRequestHandler : IHttpRequestHandler
        {
            public virtual HttpWebRequest CreateHttpRequest(Uri uri)
            {
                // The client stack is used, which supports cookie containers and all four verbs.
                return (HttpWebRequest)WebRequest.Create(uri);
            }

            public virtual Dictionary<string, HttpMethod> GetSupportedHttpMethods()
            {
                Dictionary<string, HttpMethod> d = new Dictionary<string, HttpMethod>();
                d.Add("GET", HttpMethod.Get);
                d.Add("PUT", HttpMethod.Put);
                d.Add("POST", HttpMethod.Post);
                d.Add("DELETE", HttpMethod.Delete);
                return d;
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification="Conversion is one-way")]
            public virtual void SetRequestHeader(HttpWebRequest request, string headerKey, string headerVal)
            {
                // Keys are compared in lower case so the switch matches any casing. Custom headers
                // are therefore sent with lower-case names.
                headerKey = headerKey.ToLower(CultureInfo.InvariantCulture);
                switch (headerKey)
                {
                    case "content-type": 
                        request.ContentType = headerVal;
                        return;
                    case "cookie":
                        // When the stack has no cookie container, cookies are ignored without an
                        // error. Each call replaces the container, so only the last Cookie header
                        // entry takes effect.
                        if (!request.SupportsCookieContainer) 
                            return;
                        request.CookieContainer = new CookieContainer();
                        string[] cookies = headerVal.Split(new char[] { ';' });
                        foreach (string cookieKeyVal in cookies)
                        {
                            int cookieValueIndex = cookieKeyVal.IndexOf('=');
                            // An index greater than 1 requires a name of at least two characters,
                            // and the value must be non-empty. Pairs like "a=1" or "x=" are
                            // skipped. Spaces around the cookie name are trimmed.
                            if (cookieValueIndex > 1 && cookieValueIndex < cookieKeyVal.Length - 1)
                            {
                                request.CookieContainer.Add(request.RequestUri, new Cookie(
                                    cookieKeyVal.Substring(0, cookieValueIndex).Trim(),
                                    cookieKeyVal.Substring(cookieValueIndex + 1)));
                            }
                        }
                        return;
                    case "accept":
                        request.Accept = headerVal;
                        return;
                    // These headers are controlled by the stack and cannot be set through Headers,
                    // so they are ignored without an error rather than turned into a warning.
                    case "connection": // SetHeader throws ArgumentException if restricted header
                    case "content-length":
                    case "expect":
                    case "date":
                    case "host":
                    case "if-modified-since":
                    case "range":
                    case "referer":
                    case "transfer-encoding":
                    case "user-agent":
                        return;
                    default:
                        request.Headers[headerKey] = headerVal;
                        return;
                }
            }

            public virtual string[] GetResponseHeaders(HttpWebResponse response)
            {
                // Each entry has the form "Name:value" with no space after the colon, which
                // matches what ProcessRequest accepts in request headers.
                string[] headerKeys = response.Headers.AllKeys;
                string[] responseHeaders = new string[headerKeys.Length];
                for (int i = 0; i < responseHeaders.Length; i++) // Use this instead of foreach since CheckLibary.exe crashes otherwise
                    responseHeaders[i] = headerKeys[i] + ":" + response.Headers[headerKeys[i]];
                return responseHeaders;
            }
        }

        /// <summary>
        /// A request handler implementations for performing 
        /// synchronous/ asynchronous HTTP requests using Silverlight browser stack,
        /// by using HttpWebRequest and HttpWebResponse.
        /// </summary>
        private class BrowserHttpRequestHandler : DefaultHttpRequestHandler
        {
            public override HttpWebRequest CreateHttpRequest(Uri uri)
            {
                // On the desktop this is the same stack as the default handler; only GET and POST
                // are offered here.
                return (HttpWebRequest)WebRequest.Create(uri);
            }

            public override Dictionary<string, HttpMethod> GetSupportedHttpMethods()
            {
                Dictionary<string, HttpMethod> d = new Dictionary<string, HttpMethod>();
                d.Add("GET", HttpMethod.Get);
                d.Add("POST", HttpMethod.Post);
                return d;
            }

            public override string[] GetResponseHeaders(HttpWebResponse response)
            {
                return null; // Return null since accessing HTTP headers may cause exceptions in Moonlight future, and we do not use headers anyway
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1064:ExceptionsShouldBePublic", Justification="This is only an internal abstraction, not used outside the library")]
        private interface IHttpRequestHandler
        {
            HttpWebRequest CreateHttpRequest(Uri uri);

            Dictionary<string, HttpMethod> GetSupportedHttpMethods();

            void SetRequestHeader(HttpWebRequest request, string headerKey, string headerVal);

            string[] GetResponseHeaders(HttpWebResponse response);
        }
    }
}
