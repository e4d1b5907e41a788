// Stand-in for the package manager's client library (not in the tree): the client of the online package
// store. The store is a remote service; this client asks it over HTTP with JSON bodies. Its service locator
// (an address the application configures) answers with the store's service definition, the address of its
// items service, which the client then asks for pages of items and for single items. Without a locator
// address, or when the store can't be reached or answers with an error, the client throws StoreApiException,
// which its callers take as "no store results".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement.Store.Http;
using NationalInstruments.PackageManagement.Store.Models;
using Newtonsoft.Json;

namespace NationalInstruments.PackageManagement.Store
{
    /// <summary>Sends the client's GET requests.</summary>
    public interface IStoreRequestExecutor
    {
        /// <summary>Asks <paramref name="uri"/>, naming <paramref name="userAgent"/>, and giving
        /// <paramref name="apiKey"/> in the "Api-Key" header when it is not null.</summary>
        Task<StoreResponse> GetAsync(Uri uri, string userAgent, string apiKey);
    }

    /// <summary>An answer of the store.</summary>
    public sealed class StoreResponse
    {
        public StoreResponse(HttpStatusCode statusCode, string content)
        {
            StatusCode = statusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }

        public string Content { get; }
    }

    /// <summary>Finds the store's service definition.</summary>
    public interface IServiceDefinitionFactory
    {
        Task<StoreServiceDefinition> GetServiceDefinitionAsync(IStoreRequestExecutor requestExecutor, CultureInfo culture);
    }

    /// <summary>The addresses of the store's services.</summary>
    public sealed class StoreServiceDefinition
    {
        /// <summary>The items service: GET ?query=&amp;page=&amp;pageSize=&amp;culture= gives a page of items,
        /// GET /{id} one item.</summary>
        public Uri ItemsUrl { get; set; }

        /// <summary>The items service of the preview store, or null.</summary>
        public Uri PreviewItemsUrl { get; set; }
    }

    /// <summary>Asks the service locator at an address for the service definition.</summary>
    public sealed class StoreServiceDefinitionFactory : IServiceDefinitionFactory
    {
        private readonly string _userAgent;
        private readonly Uri _serviceLocatorUrl;
        private readonly string _serviceLocatorKey;
        private readonly IStoreRequestExecutor _requestExecutor;

        /// <param name="requestExecutor">Sends the locator request; null: the client's executor.</param>
        public StoreServiceDefinitionFactory(string userAgent, Uri serviceLocatorUrl, string serviceLocatorKey, IStoreRequestExecutor requestExecutor)
        {
            _userAgent = userAgent;
            _serviceLocatorUrl = serviceLocatorUrl;
            _serviceLocatorKey = serviceLocatorKey;
            _requestExecutor = requestExecutor;
        }

        public async Task<StoreServiceDefinition> GetServiceDefinitionAsync(IStoreRequestExecutor requestExecutor, CultureInfo culture)
        {
            if (_serviceLocatorUrl == null)
            {
                throw new StoreApiException("No service locator of the package store is configured.");
            }
            var uri = new Uri(_serviceLocatorUrl + (_serviceLocatorUrl.Query.Length > 0 ? "&" : "?") + "culture=" + Uri.EscapeDataString(culture?.Name ?? string.Empty));
            var response = await (_requestExecutor ?? requestExecutor).GetAsync(uri, _userAgent, _serviceLocatorKey).ConfigureAwait(false);
            var definition = StoreApi.Read<StoreServiceDefinition>(response);
            if (definition?.ItemsUrl == null)
            {
                throw new StoreApiException("The service locator of the package store named no items service.");
            }
            return definition;
        }
    }

    /// <summary>Sends the requests with <see cref="HttpWebRequest"/> through the system's proxy.</summary>
    public sealed class HttpStoreRequestExecutor : IStoreRequestExecutor
    {
        public async Task<StoreResponse> GetAsync(Uri uri, string userAgent, string apiKey)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "GET";
            request.Accept = "application/json";
            request.UserAgent = userAgent;
            if (apiKey != null)
            {
                request.Headers["Api-Key"] = apiKey;
            }
            try
            {
                using (var response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false))
                {
                    return await ReadAsync(response).ConfigureAwait(false);
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                using (var response = (HttpWebResponse)e.Response)
                {
                    return await ReadAsync(response).ConfigureAwait(false);
                }
            }
            catch (WebException e)
            {
                throw new StoreApiException("The package store can't be reached: " + e.Message);
            }
        }

        private static async Task<StoreResponse> ReadAsync(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return new StoreResponse(response.StatusCode, await reader.ReadToEndAsync().ConfigureAwait(false));
            }
        }
    }

    public class StoreApiException : Exception
    {
        public StoreApiException(string message)
            : base(message)
        {
        }
    }

    public sealed class StoreParameters
    {
        public StoreSearchParameters SearchParameters { get; set; }

        public string Query { get; set; }

        public string ItemId { get; set; }

        /// <summary>The page asked for, from 1.</summary>
        public int PageNumber { get; set; } = 1;

        /// <summary>The items of a page; 0: the store's default.</summary>
        public int PageSize { get; set; }

        public sealed class StoreSearchParameters
        {
        }
    }

    public sealed class StoreApi : IDisposable
    {
        private StoreServiceDefinition _definition;
        private CultureInfo _culture;

        public StoreApi(string userAgent)
            : this(new HttpStoreRequestExecutor(), userAgent)
        {
        }

        public StoreApi(IStoreRequestExecutor requestExecutor, string userAgent)
        {
            RequestExecutor = requestExecutor;
            UserAgent = userAgent;
        }

        /// <summary>Raised when a proxy asks for credentials; a handler that sets Handled has given them, and the
        /// request is sent again once.</summary>
        public event EventHandler<ProxyAuthenticationRequiredEventArgs> ProxyAuthenticationRequired;

        public IStoreRequestExecutor RequestExecutor { get; }

        public string UserAgent { get; }

        public bool UsePreview { get; set; }

        public async Task InitAsync(IServiceDefinitionFactory serviceDefinitionFactory, CultureInfo culture)
        {
            if (serviceDefinitionFactory == null)
            {
                throw new StoreApiException("The package store service is not reachable: no service definition factory.");
            }
            _definition = await serviceDefinitionFactory.GetServiceDefinitionAsync(new ProxyAwareExecutor(this), culture).ConfigureAwait(false);
            _culture = culture;
        }

        public Task<StoreItemsResponse> GetItemsAsync(StoreParameters parameters)
        {
            var query = "?query=" + Uri.EscapeDataString(parameters.Query ?? string.Empty)
                + "&page=" + parameters.PageNumber.ToString(CultureInfo.InvariantCulture)
                + (parameters.PageSize > 0 ? "&pageSize=" + parameters.PageSize.ToString(CultureInfo.InvariantCulture) : string.Empty)
                + "&culture=" + Uri.EscapeDataString(_culture?.Name ?? string.Empty);
            return GetAsync<StoreItemsResponse>(query);
        }

        public Task<StoreItem> GetItemAsync(StoreParameters parameters)
        {
            return GetAsync<StoreItem>("/" + Uri.EscapeDataString(parameters.ItemId ?? string.Empty));
        }

        private async Task<T> GetAsync<T>(string pathAndQuery)
        {
            var items = _definition == null ? null : (UsePreview && _definition.PreviewItemsUrl != null ? _definition.PreviewItemsUrl : _definition.ItemsUrl);
            if (items == null)
            {
                throw new StoreApiException("The store client is not initialized.");
            }
            var response = await new ProxyAwareExecutor(this).GetAsync(new Uri(items.ToString().TrimEnd('/') + pathAndQuery), UserAgent, null).ConfigureAwait(false);
            return Read<T>(response);
        }

        internal static T Read<T>(StoreResponse response)
        {
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new StoreApiException(string.Format(CultureInfo.InvariantCulture, "The package store answered {0}.", (int)response.StatusCode));
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }
            catch (JsonException e)
            {
                throw new StoreApiException("The package store's answer is not valid: " + e.Message);
            }
        }

        public void Dispose()
        {
            ProxyAuthenticationRequired = null;
        }

        /// <summary>Sends a request through the client's executor; a proxy's request for credentials is handed to
        /// <see cref="ProxyAuthenticationRequired"/>.</summary>
        private sealed class ProxyAwareExecutor : IStoreRequestExecutor
        {
            private readonly StoreApi _api;

            public ProxyAwareExecutor(StoreApi api)
            {
                _api = api;
            }

            public async Task<StoreResponse> GetAsync(Uri uri, string userAgent, string apiKey)
            {
                var response = await _api.RequestExecutor.GetAsync(uri, userAgent, apiKey).ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                {
                    var args = new ProxyAuthenticationRequiredEventArgs(WebRequest.DefaultWebProxy?.GetProxy(uri) ?? uri);
                    _api.ProxyAuthenticationRequired?.Invoke(_api, args);
                    if (args.Handled)
                    {
                        response = await _api.RequestExecutor.GetAsync(uri, userAgent, apiKey).ConfigureAwait(false);
                    }
                }
                return response;
            }
        }
    }
}

namespace NationalInstruments.PackageManagement.Store.Http
{
    public sealed class ProxyAuthenticationRequiredEventArgs : EventArgs
    {
        public ProxyAuthenticationRequiredEventArgs(Uri proxyUrl)
        {
            ProxyUrl = proxyUrl;
        }

        /// <summary>The proxy that asks for credentials.</summary>
        public Uri ProxyUrl { get; }

        /// <summary>Set when credentials were given.</summary>
        public bool Handled { get; set; }
    }
}

namespace NationalInstruments.PackageManagement.Store.Models
{
    /// <summary>A page of the items found.</summary>
    public sealed class StoreItemsResponse
    {
        /// <summary>The number of items found, of which the page holds some.</summary>
        public int TotalItems { get; set; }

        public IEnumerable<StoreItem> Results { get; set; } = new List<StoreItem>();
    }

    public sealed class StoreItem
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ShortDescription { get; set; }

        public StoreCompany Company { get; set; }

        /// <summary>The address the package manager opens the item by.</summary>
        public string NipkgUrl { get; set; }

        public IEnumerable<StoreItemDownload> DownloadItems { get; set; }
    }

    public sealed class StoreCompany
    {
        public string Value { get; set; }
    }

    public sealed class StoreItemDownload
    {
        public string DownloadItemVersion { get; set; }

        public IEnumerable<StoreItemInstaller> Installers { get; set; } = new List<StoreItemInstaller>();
    }

    public sealed class StoreItemInstaller
    {
        public string Guid { get; set; }

        public IEnumerable<StoreItemUpdate> Updates { get; set; } = new List<StoreItemUpdate>();

        public IEnumerable<StoreItemSuiteContent> SuiteContents { get; set; }

        public IEnumerable<StoreItemFeed> Repositories { get; set; } = new List<StoreItemFeed>();
    }

    public sealed class StoreItemUpdate
    {
        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public string ReleaseNotes { get; set; }
    }

    public sealed class StoreItemSuiteContent
    {
        public string PackageName { get; set; }

        public string PackageVersion { get; set; }

        public IEnumerable<StoreItemFeed> Feeds { get; set; } = new List<StoreItemFeed>();
    }

    public sealed class StoreItemFeed
    {
        public string PackageName { get; set; }

        public string Path { get; set; }
    }
}
