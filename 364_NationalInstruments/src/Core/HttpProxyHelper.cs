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

        /// <summary>
        /// Gives the credentials to answer a proxy's challenge for a request to the URI: those of the user who runs
        /// the process, when the system's proxy stands between (for local addresses too, if the options say so).
        /// Null when no proxy stands between, or when those credentials were refused already
        /// (<see cref="ProxyAuthenticationModes.Back"/>): there is nothing else to give without asking the user.
        /// </summary>
        /// <param name="uri">The URI requested.</param>
        /// <param name="options">How to authenticate.</param>
        /// <param name="userCanceled">Whether the user declined to give credentials; no one is asked here.</param>
        public static NetworkCredential GetProxyCredential(Uri uri, ProxyAuthenticationOptions options, out bool userCanceled)
        {
            userCanceled = false;
            var proxy = WebRequest.GetSystemWebProxy();
            var proxied = !proxy.IsBypassed(uri) || (options.ForceAuthenticationForLocalHostAddresses && uri.IsLoopback);
            if (!proxied || (options.Mode & ProxyAuthenticationModes.Back) != 0)
            {
                return null;
            }
            return CredentialCache.DefaultNetworkCredentials;
        }

        /// <summary>
        /// Gives the proxy at <paramref name="proxyUrl"/>, which asked for credentials, those of the user: the system's
        /// proxy sends them from then on. No prompt stands here, so they are the credentials of the user who runs the
        /// process; when those were refused already (<see cref="ProxyAuthenticationModes.Back"/>), none is left, as if
        /// the user declined.
        /// </summary>
        /// <param name="proxyUrl">The proxy.</param>
        /// <param name="options">How to authenticate, or null.</param>
        /// <param name="userCanceled">Whether no credentials were given.</param>
        public static NetworkCredential GetProxyCredentialFromUser(Uri proxyUrl, ProxyAuthenticationOptions options, out bool userCanceled)
        {
            var credential = options != null && (options.Mode & ProxyAuthenticationModes.Back) != 0 ? null : CredentialCache.DefaultNetworkCredentials;
            userCanceled = credential == null;
            if (credential != null && WebRequest.DefaultWebProxy != null)
            {
                WebRequest.DefaultWebProxy.Credentials = credential;
            }
            return credential;
        }
    }
}
