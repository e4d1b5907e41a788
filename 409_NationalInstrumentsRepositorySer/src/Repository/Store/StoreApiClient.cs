using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using NationalInstruments.RepositoryService.WebApi.Repository.Store.Models;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Store
{
    /// <summary>
    /// This class implements the client necessary to access the Storefront API that is serving the public store.
    /// </summary>
    public class StoreApiClient
    {
        /// <summary>
        /// This name is associated in DI with the HttpClient for accessing the store API.
        /// </summary>
        public const string StoreApiClientName = "store";

        /// <summary>
        /// Gets the version of the Store API to use as hardcoded by Storefront. This is an explicit decision because
        /// the store API sends down newer versions, but we only understand this version for now. This will need to be
        /// revisited when and if the store API is modified.
        /// </summary>
        private const string DefaultStoreVersion = "2";

        /// <summary>
        /// Gets the domain-relative route for retrieving locator info.
        /// </summary>
        private const string LocatorRoute = "locator/1/en/locations/{0}.json";

        /// <summary>
        /// Gets the domain-relative route for querying items on the store.
        /// </summary>
        private const string QueryItemsRoute = "/en-US/items";

        /// <summary>
        /// Gets the domain-relative route for getting an item on the store.
        /// </summary>
        private const string GetItemRoute = "/en-US/items/{0}";

        /// <summary>
        /// Gets the default page size to request when querying the store.
        /// </summary>
        private const int DefaultPageSize = 100;

        private const string StoreUserAgent = "SkylineRepositoryManager";

        private static readonly JsonSerializerOptions _serializerSettings = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        };

        private readonly HttpClient _client;
        private readonly Uri _locatorBaseUri;
        private readonly string _apiKey;
        
        // Methods that access these objects assume that the set initialized is complete before they call.
        // The way that is enforced is by the methods calling WaitForCacheInit.
        private Task _storeItemCacheInitialized;
        private IList<StoreItemApi> _storeItemCache;
        private ServiceInfo _serviceInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="StoreApiClient"/> class.
        /// </summary>
        /// <param name="httpClientFactory">An instance of <see cref="IHttpClientFactory"/> for building the internal
        /// HttpClient...encapsulates retry policy and API key processing.</param>
        /// <param name="locatorBaseUri">The base URI for the Storefront Locator service.</param>
        /// <param name="apiKey">The API key for accessing storefront API.</param>
        public StoreApiClient(IHttpClientFactory httpClientFactory, Uri locatorBaseUri, string apiKey)
        {
            if (httpClientFactory == null)
            {
                throw new ArgumentNullException(nameof(httpClientFactory));
            }

            _client = httpClientFactory.CreateClient(StoreApiClientName);
            _locatorBaseUri = locatorBaseUri;
            _apiKey = apiKey;
        }

        /// <summary>
        /// Gets fully updated software item information for the specified store item id.
        /// </summary>
        /// <param name="storeItemId">The store item ID to get.</param>
        /// <returns>The software item information.</returns>
        public async Task<(Model.API.StoreItem item, ErrorModel error)> GetItem(string storeItemId)
        {
            var result = await GetStoreItem(storeItemId);
            var item = StoreConverter.ConvertToStoreItem(result);
            return (item, null);
        }

        /// <summary>
        /// Lists all of the store items based on the specified request.
        /// </summary>
        /// <param name="query">A query string used to filter the results.</param>
        /// <param name="pageSize">The page size for the request.</param>
        /// <param name="pageNumber">The page number for the request.</param>
        /// <returns>The software item information.</returns>
        public async Task<(ListItemsResult result, ErrorModel error)> ListItems(string query, int pageSize, int pageNumber)
        {
            // A cache that failed to load or is still loading after the wait is reported as a
            // store API error instead of being read while null.
            if (!await WaitForCacheInit())
            {
                return (null, ErrorSubsystem.MakeStoreApiExceptionError());
            }

            // Reads the cache reference once. RefreshCache swaps in a new list instead of mutating
            // the old one, so a listing already in progress keeps a consistent snapshot.
            IList<StoreItemApi> storeItems = _storeItemCache;
            if (!string.IsNullOrEmpty(query))
            {
                query = query.ToUpperInvariant();
                // Both sides are upper-cased with the invariant culture, so the match ignores case
                // without depending on the server's culture. Filtering builds a new list and
                // leaves the shared cache unchanged.
                storeItems = _storeItemCache.Where(t => t.Name.ToUpperInvariant().Contains(query)).ToList();
            }

            // Ceiling division, so a partial last page still counts; for example 250 items at a
            // page size of 100 gives 3 pages. A page size of zero or less would divide by zero or
            // give a wrong count, and callers are expected to pass a positive value.
            var totalNumPages = (storeItems.Count + pageSize - 1) / pageSize;
            // Clamps a page past the end to the last page. When no items match, totalNumPages is 0
            // and this yields -1, so skipNumber becomes negative and Skip treats it as zero,
            // returning an empty page.
            pageNumber = Math.Min(pageNumber, totalNumPages - 1);
            var skipNumber = pageNumber * pageSize;

            var resultItems = storeItems
                .Skip(skipNumber)
                .Take(pageSize)
                .Select(StoreConverter.ConvertToStoreItem)
                .ToList();

            var result = new ListItemsResult
            {
                Items = resultItems,
                PageSize = pageSize,
                TotalPages = totalNumPages,
                PageNumber = pageNumber,
                TotalItems = storeItems.Count,
            };

            return (result, null);
        }

        private async Task<ServiceInfo> GetServiceInfo()
        {
            // Lazily caches the enabled service entry. Concurrent first calls may each query the
            // locator, and the last result wins. A null result, meaning no matching entry, is not
            // cached, so the next call queries again.
            if (_serviceInfo == null)
            {
                _serviceInfo = await GetServiceInfo(DefaultStoreVersion);
            }

            return _serviceInfo;
        }

        public async Task<bool> WaitForCacheInit()
        {
            // The timeout is conservatively a few seconds less than the 1 minute function timeout.
            await Task.WhenAny(_storeItemCacheInitialized, Task.Delay(55000)).ConfigureAwait(false);
            // Only a load that ran to completion counts. A fault, a cancellation or the timeout
            // all return false, and the load keeps running in the background after a timeout.
            return _storeItemCacheInitialized.IsCompletedSuccessfully;
        }

        public async Task InitCache()
        {
            // The task is stored before it is awaited, so concurrent WaitForCacheInit callers can
            // wait on the same load. InitCache must run before any caller of WaitForCacheInit,
            // because WhenAny throws when given a null task.
            _storeItemCacheInitialized = LoadStoreItemsIntoCache();
            await _storeItemCacheInitialized;
        }

        public async Task RefreshCache()
        {
            // Does not replace _storeItemCacheInitialized, so a failed refresh leaves the previous
            // cache and its ready state in place.
            await LoadStoreItemsIntoCache();
        }

        private async Task LoadStoreItemsIntoCache()
        {
            var items = await GetAllStoreItems();
            // Sorted by name so that paging returns a stable order, and built into a new list so
            // readers holding the old reference are unaffected.
            _storeItemCache = items.OrderBy(t => t.Name).ToList();
        }

        /// <summary>
        /// Loads all of the items from the store.
        /// </summary>
        /// <returns>The set of all the store items.</returns>
        private async Task<IEnumerable<StoreItemApi>> GetAllStoreItems()
        {
            var serviceInfo = await GetServiceInfo();

            var result = new List<StoreItemApi>();
            // Page numbers start at 1. The first response supplies TotalPages, which drives the
            // rest of the loop, and the remaining pages are fetched one after another.
            StoreItemResponse response = await QueryStoreItems(serviceInfo.Base, DefaultPageSize, 1);
            result.AddRange(response.Results);

            // If the requested page is greater than the total number of pages, the 'Results' collection will be empty.
            for (int i = 2; i <= response.TotalPages; i++)
            {
                response = await QueryStoreItems(serviceInfo.Base, DefaultPageSize, i);
                result.AddRange(response.Results);
            }

            return result;
        }

        private async Task<StoreItemApi> GetStoreItem(string storeItemId)
        {
            var serviceInfo = await GetServiceInfo();
            return await GetStoreItem(serviceInfo.Base, storeItemId);
        }

        private async Task<StoreItemResponse> QueryStoreItems(Uri baseUri, int pageSize, int pageNumber)
        {
            // Empty category and filter lists ask the store for every item without narrowing the
            // results.
            var request = new GetItemsRequest(Enumerable.Empty<string>(), Enumerable.Empty<string>());
            var uri = $"{baseUri}{QueryItemsRoute}?pagesize={pageSize}&pagenumber={pageNumber}";
            return await PostAsync<StoreItemResponse>(uri, request);
        }

        private async Task<StoreItemApi> GetStoreItem(Uri baseUri, string storeItemId)
        {
            var route = string.Format(CultureInfo.InvariantCulture, GetItemRoute, storeItemId);
            return await GetAsync<StoreItemApi>(baseUri + route);
        }

        private async Task<ServiceInfo> GetServiceInfo(string version)
        {
            var info = await GetLocatorInfo();
            // Picks the first enabled entry whose version equals the requested one and returns
            // null when none matches. A null result then makes serviceInfo.Base throw in the
            // callers.
            return info.Service.FirstOrDefault(s => s.Enabled && s.Version == version);
        }

        private async Task<LocatorResponse> GetLocatorInfo()
        {
            // The API key forms part of the locator path and is also sent as a request header.
            var route = string.Format(CultureInfo.InvariantCulture, LocatorRoute, _apiKey);
            return await GetAsync<LocatorResponse>(_locatorBaseUri + route);
        }

        private async Task<T> GetAsync<T>(string uri) where T : class
        {
            var response = await GetAsync(uri).ConfigureAwait(false);
            // A 404 becomes a null result, which GetStoreItemFeeds reports as a not-found error.
            // Other failure statuses are not checked here, and their body is deserialized as-is.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Deserialize<T>(body);
        }

        private async Task<HttpResponseMessage> GetAsync(string uri)
        {
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                requestMessage.Headers.Add("User-Agent", StoreUserAgent);
                requestMessage.Headers.Add("x-ni-api-key", _apiKey);
                // The response is returned after the request message is disposed. That is fine,
                // because the response no longer needs the request, and the caller is responsible
                // for reading the response content.
                return await _client.SendAsync(requestMessage).ConfigureAwait(false);
            }
        }

        public async Task<T> PostAsync<T>(string uri, object request) where T : class
        {
            var jsonBody = Serialize(request);
            var response = await PostAsync(uri, jsonBody).ConfigureAwait(false);
            var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return Deserialize<T>(body);
        }

        private async Task<HttpResponseMessage> PostAsync(string uri, string jsonBody)
        {
            using (var requestMessage = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                requestMessage.Headers.Add("User-Agent", StoreUserAgent);
                requestMessage.Headers.Add("x-ni-api-key", _apiKey);
                using (var stringContent = new StringContent(jsonBody, Encoding.UTF8, "application/json"))
                {
                    requestMessage.Content = stringContent;
                    // The response is returned before the content and request are disposed by
                    // their using blocks. The content has already been sent at this point, so
                    // disposing it does not affect the response.
                    return await _client.SendAsync(requestMessage).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Gets all of the feed information for a specified store item id from Store service.
        /// </summary>
        /// <param name="storeItemId">The ID of the store item.</param>
        /// <param name="downloadItemVersion">The download item version.</param>
        /// <param name="storeItemInstallerGuid">The ID of the store item installer.</param>
        /// <returns>All of the feed information for the provided store item id.</returns>
        public async Task<(IEnumerable<StoreItemFeedDescriptor>, ErrorModel)> GetStoreItemFeeds(string storeItemId, string downloadItemVersion, string storeItemInstallerGuid)
        {
            var item = await GetStoreItem(storeItemId);
            if (item == null)
            {
                return (null, ErrorSubsystem.MakeStoreItemWithIdNotFoundError(storeItemId));
            }

            // A hidden item yields an empty feed list instead of an error.
            if (!item.IsVisible)
            {
                return (Enumerable.Empty<StoreItemFeedDescriptor>(), null);
            }

            // Get Download Item Version
            var downloadItem = item.DownloadItems.FirstOrDefault(t => t.DownloadItemVersion.Equals(downloadItemVersion, StringComparison.OrdinalIgnoreCase));
            if (downloadItem == null)
            {
                return (null, ErrorSubsystem.MakeDownloadItemNotFoundError(downloadItemVersion));
            }

            // Get Store Item Installer
            var storeItemInstaller = downloadItem.Installers.FirstOrDefault(t => t.Guid.Equals(storeItemInstallerGuid, StringComparison.OrdinalIgnoreCase));
            if (storeItemInstaller == null)
            {
                return (null, ErrorSubsystem.MakeStoreItemInstallerNotFoundError(storeItemInstallerGuid));
            }

            var result = new List<StoreItemFeedDescriptor>();
            if (storeItemInstaller.Repositories != null)
            {
                result.AddRange(StoreConverter.GetStoreItemFeeds(storeItemInstaller, downloadItemVersion, item.Name));
            }

            // Suite feeds are added after the installer's own feeds, so the output lists the
            // item's repositories first and then those of each suite content.
            if (item.IsSuite && storeItemInstaller.SuiteContents.Any())
            {
                result.AddRange(StoreConverter.GetSuiteFeeds(storeItemInstaller, downloadItemVersion));
            }

            return (result, null);
        }

        /// <summary>
        /// Serializes an object to Json.
        /// </summary>
        private static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj, _serializerSettings);
        }

        /// <summary>
        /// Deserializes a string as Json to an object.
        /// </summary>
        private static T Deserialize<T>(string json) where T : class
        {
            // An empty body, which some responses may have, yields null instead of a
            // JsonException.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            return JsonSerializer.Deserialize<T>(json, _serializerSettings);
        }

        private class GetItemsRequest
        {
            public GetItemsRequest(IEnumerable<string> categories, IEnumerable<string> filters)
            {
                Categories = categories ?? throw new ArgumentNullException(nameof(categories));
                Filters = filters ?? throw new ArgumentNullException(nameof(filters));
            }

            public IEnumerable<string> Categories { get; }

            public IEnumerable<string> Filters { get; }
        }

        private class LocatorResponse
        {
            /// <summary>
            /// The locator's property name is capitalized, so this attribute overrides the
            /// camel-case naming policy for it.
            /// </summary>
            [JsonPropertyName("Service")]
            public IEnumerable<ServiceInfo> Service { get; set; }
        }

        private class ServiceInfo
        {
            public Uri Base { get; set; }

            public string Version { get; set; }

            public bool Enabled { get; set; }
        }
    }
}
