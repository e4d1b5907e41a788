namespace NationalInstruments.UserAccount
{
    using System;
    using System.Collections;
	using System.DirectoryServices.ActiveDirectory;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Reflection;
	using System.Security.Authentication;
    using System.Text;
    using System.Web;
    using System.Text.RegularExpressions;
    using NationalInstruments.Core;


    internal static class HttpSupport
    {
        /// <summary>
        /// The cached user agent value.
        /// </summary>
        private static string _userAgentValue;
        
        /// <summary>
        /// Post application form content to url with the specified parameters.
        /// </summary>
        public static string Post(Uri url, string contents, bool isJsonContents, out string message, out int? errCode)
        {
            // Form posts always send the urlencoded content type; isJsonContents is not used here.
            var setWebRequest = new Action<HttpWebRequest>(request =>
            {
                SetWebRequest(request, "POST", false);
                WriteRequestData(request, ParsToEncodedBytes(contents));
            });

            WebResponse response;
            try
            {
                response = HttpProxyHelper.GetWebResponse(url, setWebRequest, null);
            }
            catch (WebException ex)
            {
                message = ex.ToString();
                errCode = ErrorHandling(ex);
                Logger.LogException($"Post to {url} failed with error code: {errCode}.", ex);
                // On error the response body, if any, is still returned so callers can read the
                // service's error payload.
                return ReadResponsePayload(ex.Response);
            }
            errCode = null;
            message = null;
            return ReadResponsePayload(response);
        }

        /// <summary>
        /// Post application form content to url with the specified parameters.
        /// </summary>
        public static string PostWithHeader(Uri url, string header, string value, string contents, bool isJsonContents, out string message, out int? errCode)
        {
            var setWebRequest = new Action<HttpWebRequest>(request =>
            {
                // This overload always sends application/json.
                SetWebRequest(request, "POST", true);
                request.Headers.Add(header, value);
                WriteRequestData(request, ParsToEncodedBytes(contents));
            });

            WebResponse response;
            try
            {
                response = HttpProxyHelper.GetWebResponse(url, setWebRequest, null);
            }
            catch (WebException ex)
            {
                // Non-protocol failures such as timeouts have no HTTP status, so the
                // WebExceptionStatus value is used as the code.
                if (ex.Status != WebExceptionStatus.ProtocolError)
                {
                    message = ex.ToString();
                    errCode = (int)ex.Status;
                    Logger.LogException($"Post to {url} failed with error code: {errCode}.", ex);
                    return ReadResponsePayload(ex.Response);
                }
                // For protocol errors the WWW-Authenticate header, when present, carries the
                // server's auth error detail.
                message = ex.Response.Headers.Get("WWW-Authenticate") ?? ex.ToString();
                errCode = ErrorHandling(ex);
                Logger.LogException($"Post to {url} failed with error code: {errCode}.", ex);
                return ReadResponsePayload(ex.Response);
            }
            errCode = null;
            message = null;
            return ReadResponsePayload(response);
        }

        /// <summary>
        /// Get with custom header.
        /// </summary>
        public static string GetWithHeader(Uri url, string header, string headerValue, string clientKey, out string message, out int? errCode)
        {
            var setWebRequest = new Action<HttpWebRequest>(request =>
            {
                SetWebRequest(request, "GET", false, clientKey);
                request.Headers.Add(header, headerValue);
            });

            WebResponse response;
            try
            {
                response = HttpProxyHelper.GetWebResponse(url, setWebRequest, null);
            }
            catch (WebException ex)
            {
                if (ex.Status != WebExceptionStatus.ProtocolError)
                {
                    message = ex.ToString();
                    errCode = (int)ex.Status;
                    Logger.LogException($"Get to {url} failed with error code: {errCode}.", ex);
                    return ReadResponsePayload(ex.Response);
                }
                message = ex.Response.Headers.Get("WWW-Authenticate") ?? ex.ToString();
                errCode = ErrorHandling(ex);
                Logger.LogException($"Get to {url} failed with error code: {errCode}.", ex);
                return ReadResponsePayload(ex.Response);
            }
            errCode = null;
            message = null;
            return ReadResponsePayload(response);
        }

        /// <summary>
        /// Concatenates the parameter hashtable into a URL or form encoded collection.
        /// </summary>
        public static string ParametersToUrlString(Hashtable args)
        {
            var sb = new StringBuilder();
            // Key order follows the Hashtable and is not stable. Null values become an empty
            // value, giving "key=".
            foreach (string key in args.Keys)
            {
                if (sb.Length > 0)
                {
                    sb.Append("&");
                }
                sb.Append(HttpUtility.UrlEncode(key, Encoding.UTF8) + "=" + HttpUtility.UrlEncode(args[key] == null ? string.Empty : args[key].ToString(), Encoding.UTF8));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Retrieve the user agent to send to the service (needed in header of service calls)
        /// The user agent consists of:
        /// App name/app version(host name and os information (os version and user))
        /// </summary>
        /// <returns>The properly formatted User Agent value.</returns>
        public static string UserAgentValue
        {
            get
            {
                // Built once and cached; later calls return the same string.
                if (!string.IsNullOrEmpty(_userAgentValue))
                {
                    return _userAgentValue;
                }
                string computerName;
                try
                {
                    // Adds the machine's domain when it is joined to one; outside a domain the
                    // listed exceptions fall back to the bare machine name.
                    computerName = Dns.GetHostName() + "." + Domain.GetComputerDomain().Name;
                }
                catch (SocketException)
                {
                    computerName = Environment.MachineName;
                }
                catch (ActiveDirectoryObjectNotFoundException)
                {
                    computerName = Environment.MachineName;
                }
                catch (ActiveDirectoryServerDownException)
                {
                    computerName = Environment.MachineName;
                }
                catch (ActiveDirectoryOperationException)
                {
                    computerName = Environment.MachineName;
                }
                catch (AuthenticationException)
                {
                    computerName = Environment.MachineName;
                }

                // Host and user name are escaped because they may contain characters not allowed
                // in a header.
                _userAgentValue = string.Format(CultureInfo.InvariantCulture, "BellaLix/{0} (Host: {1}; OS: {2}; OS User: {3})", Assembly.GetExecutingAssembly().GetName().Version, Uri.EscapeDataString(computerName), Environment.OSVersion, Uri.EscapeDataString(Environment.UserName));

                return _userAgentValue;
            }
        }
        /// <summary>
        /// Sets the web request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="httpMethod">The HTTP method GET/POST/PUT/DELETE.</param>
        /// <param name="isJsonContent">isJsonContent</param>
        /// <param name="clientKey">The client key</param>
        private static void SetWebRequest(HttpWebRequest request, string httpMethod, bool isJsonContent, string clientKey)
        {
            request.Method = httpMethod;
            // Timeout is in milliseconds, here 15 seconds.
            request.Timeout = 15000;
            request.ContentType = isJsonContent ? "application/json" : "application/x-www-form-urlencoded";
            request.Credentials = CredentialCache.DefaultCredentials;
            request.UserAgent = UserAgentValue;
            // Every request carries the API key header, with a fixed fallback value when no client
            // key is given.
            request.Headers.Add("X-NI-API-KEY", string.IsNullOrEmpty(clientKey) ? "YOUR_API_KEY" : clientKey);
        }

        /// <summary>
        /// Set request for API without ClientKey.
        /// </summary>
        /// <param name="request">The WebRequest</param>
        /// <param name="httpMethod">"GET" or "POST"</param>
        /// <param name="isJsonContent">Is Json content</param>
        private static void SetWebRequest(HttpWebRequest request, string httpMethod, bool isJsonContent)
        {
            SetWebRequest(request, httpMethod, isJsonContent, string.Empty);
        }

        /// <summary>
        /// Writes the request data.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="data">The data as byte array.</param>
        private static void WriteRequestData(HttpWebRequest request, byte[] data)
        {
            request.ContentLength = data.Length;
            // Write the data to the request stream.
            using (Stream streamToSendRequest = request.GetRequestStream())
            {
                streamToSendRequest.Write(data, 0, data.Length);
                // The stream must be closed before the response is requested, or the request is not
                // sent.
                streamToSendRequest.Close();
            }
        }

        /// <summary>
        /// Parses to encoded bytes.
        /// </summary>
        /// <param name="pars">The parameters string</param>
        /// <returns>The parameters.</returns>
        private static byte[] ParsToEncodedBytes(string pars)
        {
            return Encoding.UTF8.GetBytes(pars);
        }

        /// <summary>
        /// Read result response content.
        /// </summary>
        /// <param name="response">HttpWebResponse</param>
        /// <returns>Response content</returns>
        private static string ReadResponsePayload(WebResponse response)
        {
            using (response)
            {
                var responseStream = response?.GetResponseStream();
                if (responseStream == null)
                    return null;
                // The body is always decoded as UTF-8 whatever charset the response declares.
                using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
                {
                    // read it into a string
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Gets the error code of a web exception.
        /// </summary>
        /// <param name="e">The WebException.</param>
        /// <returns>The error code.</returns>
        private static int? ErrorHandling(WebException e)
        {
            if (e.Status != WebExceptionStatus.ProtocolError)
            {
                return (int)e.Status;
            }

            var httpResponse = e.Response as HttpWebResponse;
            if (httpResponse != null)
            {
                return (int)httpResponse.StatusCode;
            }

            // Without an HTTP response, the status is parsed from the exception's English message
            // text; if the message differs, for example in a localized runtime, the result is 0.
            var responseMessage = e.ToString();
            var tmp = new Regex(@"The remote server returned an error: \(\d{1,}\)");
            var match = tmp.Match(responseMessage);

            // Takes the first number in the matched text. Example: "The remote server returned an
            // error: (401)" gives 401.
            var tmp2 = new Regex(@"\d{1,}");
            var match2 = tmp2.Match(match.Value);

            var m = match2.Value;
            if (m.Length != 0)
                return int.Parse(m, System.Globalization.CultureInfo.InvariantCulture);
            else
                return 0;
        }
    }
}
