using System;
using System.Net;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Sends web requests through the system's proxy.
    /// </summary>
    public static class HttpProxyHelper
    {
        /// <summary>
        /// Sends a request to the URI through the system's proxy and returns the answer.
        /// </summary>
        /// <param name="uri">The URI to request.</param>
        /// <param name="initializeRequest">Sets the request up (method, headers, timeout, content) before it is sent; may be null.</param>
        /// <param name="proxyCredentials">The credentials to give the proxy; null gives those of the user who runs the process.</param>
        /// <returns>The answer; the caller disposes it.</returns>
        /// <exception cref="WebException">The request failed.</exception>
        public static WebResponse GetWebResponse(Uri uri, Action<HttpWebRequest> initializeRequest, ICredentials proxyCredentials)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = proxyCredentials ?? CredentialCache.DefaultCredentials;
            request.Proxy = proxy;
            initializeRequest?.Invoke(request);
            return request.GetResponse();
        }
    }
}
