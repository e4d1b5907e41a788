using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core.Web
{
    /// <summary>
    ///  Creates the clients of the HTTP service locator of a computer.
    /// </summary>
    [Export(typeof(HttpServiceLocatorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HttpServiceLocatorFactory
    {
        /// <summary>
        ///  Creates a client of the service locator at the address, on its default port.
        /// </summary>
        public IHttpServiceLocator CreateHttpServiceLocator(IPAddress serviceLocatorServerAddress)
        {
            return CreateHttpServiceLocator(serviceLocatorServerAddress, DefaultServiceLocatorPort.PortNumber);
        }

        /// <summary>
        ///  Creates a client of the service locator at the address and port.
        /// </summary>
        public IHttpServiceLocator CreateHttpServiceLocator(IPAddress serviceLocatorServerAddress, int port)
        {
            return new HttpServiceLocator(new UriBuilder(Uri.UriSchemeHttp, serviceLocatorServerAddress.ToString(), port).Uri);
        }

        /// <summary>
        ///  A client of an HTTP service locator: a service's key is the path of its resource (as "dumpinfo?", which
        ///  answers while the locator runs); its data travels form-encoded (Port=8080&amp;...); a service parent is the
        ///  path ending with a slash, and lists its entries one a line, a service parent's name ending with a slash.
        ///  A resource that is not found is a missing service; any other failure is an
        ///  <see cref="HttpServiceLocatorException"/>.
        /// </summary>
        private sealed class HttpServiceLocator : IHttpServiceLocator
        {
            private readonly Uri _baseUri;

            public HttpServiceLocator(Uri baseUri)
            {
                _baseUri = baseUri;
            }

            public async Task<bool> HasServiceAsync(string serviceKey, CancellationToken cancellationToken)
            {
                return await SendAsync("GET", serviceKey, null, cancellationToken).ConfigureAwait(false) != null;
            }

            public async Task<IReadOnlyDictionary<string, string>> GetServiceDataAsync(string serviceKey, CancellationToken cancellationToken)
            {
                string content = await SendAsync("GET", serviceKey, null, cancellationToken).ConfigureAwait(false);
                if (content == null)
                    return null;
                return content.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split(new[] { '=' }, 2))
                    .ToDictionary(pair => WebUtility.UrlDecode(pair[0]), pair => pair.Length > 1 ? WebUtility.UrlDecode(pair[1]) : string.Empty);
            }

            public Task PublishServiceAsync(string serviceKey, IReadOnlyDictionary<string, string> serviceData, CancellationToken cancellationToken)
            {
                string content = string.Join("&", serviceData.Select(entry => WebUtility.UrlEncode(entry.Key) + "=" + WebUtility.UrlEncode(entry.Value)));
                return SendAsync("PUT", serviceKey, content, cancellationToken);
            }

            public Task DeleteServiceAsync(string serviceKey, CancellationToken cancellationToken)
            {
                return SendAsync("DELETE", serviceKey, null, cancellationToken);
            }

            public Task DeleteServicesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken)
            {
                return SendAsync("DELETE", serviceParentName + "/", null, cancellationToken);
            }

            public async Task<IEnumerable<ServiceEntry>> ListEntriesUnderServiceParentAsync(string serviceParentName, CancellationToken cancellationToken)
            {
                string content = await SendAsync("GET", serviceParentName + "/", null, cancellationToken).ConfigureAwait(false);
                return (content ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(name => name.EndsWith("/", StringComparison.Ordinal)
                        ? new ServiceEntry(ServiceEntryType.ServiceParent, name.TrimEnd('/'))
                        : new ServiceEntry(ServiceEntryType.Service, name))
                    .ToList();
            }

            /// <summary>
            ///  Sends a request to the resource at the path; returns the content of the answer, or null when the
            ///  resource is not found.
            /// </summary>
            private async Task<string> SendAsync(string method, string path, string content, CancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var request = (HttpWebRequest)WebRequest.Create(new Uri(_baseUri, path));
                request.Method = method;
                try
                {
                    using (cancellationToken.Register(request.Abort))
                    {
                        if (content != null)
                        {
                            request.ContentType = "application/x-www-form-urlencoded";
                            byte[] bytes = Encoding.UTF8.GetBytes(content);
                            using (var stream = await request.GetRequestStreamAsync().ConfigureAwait(false))
                            {
                                await stream.WriteAsync(bytes, 0, bytes.Length, cancellationToken).ConfigureAwait(false);
                            }
                        }
                        using (var response = await request.GetResponseAsync().ConfigureAwait(false))
                        using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        {
                            return await reader.ReadToEndAsync().ConfigureAwait(false);
                        }
                    }
                }
                catch (WebException e) when ((e.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    e.Response.Dispose();
                    return null;
                }
                catch (WebException e)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    throw new HttpServiceLocatorException(e.Message, e);
                }
            }
        }
    }
}
