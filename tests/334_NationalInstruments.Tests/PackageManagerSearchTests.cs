using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Store;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.PackageManager;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The package search of the unified search: the session's "Package Manager" category asks the package store, found
    /// through the service locator that the store settings name (here a server on this machine), for a page of the items
    /// matching the query; the hit actions give each hit's summary.
    /// </summary>
    public sealed class PackageManagerSearchTests : IDisposable
    {
        private static readonly Guid UnifiedSearchClient = new Guid("{C4421260-2122-48A1-B7A8-3910667D2D0A}");
        private const string Category = PackageManagerSearchPlugin.PackageManagerCategoryId;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;
        private readonly List<HttpListenerRequest> _requests = new List<HttpListenerRequest>();

        public PackageManagerSearchTests()
        {
            var port = FreePort();
            _baseUrl = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            Task.Run(ServeAsync);
        }

        /// <summary>Gets or sets what the store's items service answers: the status and the body.</summary>
        private Func<HttpListenerRequest, (int Status, string Body)> Items { get; set; }

        /// <summary>Gets or sets whether the service locator is up.</summary>
        private bool LocatorUp { get; set; } = true;

        public void Dispose()
        {
            _listener.Close();
            PreferencesHelper.ClearPreference(typeof(StoreServiceConfiguration), nameof(StoreServiceConfiguration.ServiceLocatorUrl));
            PreferencesHelper.ClearPreference(typeof(StoreServiceConfiguration), nameof(StoreServiceConfiguration.ServiceLocatorKey));
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }
                lock (_requests)
                {
                    _requests.Add(context.Request);
                }
                var (status, body) = context.Request.Url.AbsolutePath == "/locator"
                    ? (!LocatorUp ? 503 : context.Request.Headers["Api-Key"] == "secret" ? 200 : 403, "{\"ItemsUrl\": \"" + _baseUrl + "items\"}")
                    : Items(context.Request);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private void ConfigureStore()
        {
            PreferencesHelper.SetPreference(typeof(StoreServiceConfiguration), nameof(StoreServiceConfiguration.ServiceLocatorUrl), _baseUrl + "locator");
            PreferencesHelper.SetPreference(typeof(StoreServiceConfiguration), nameof(StoreServiceConfiguration.ServiceLocatorKey), "secret");
        }

        private static ISession CreateSession()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(Session),
                typeof(StoreServiceConfiguration),
                typeof(PackageManagerSearchPlugin),
                typeof(PackageManagerActionPlugin)));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(UnifiedSearchClient);
            return session;
        }

        private static IList<IHit> Hits(IHitList list)
        {
            return Enumerable.Range(0, list.TotalNumber).Select(list.TryGetHit).Where(hit => hit != null).ToList();
        }

        [Fact]
        public async Task APackageSearchAsksTheConfiguredStoreForAPageOfItemsAndSummarizesEachHit()
        {
            ConfigureStore();
            Items = request => (200,
                "{\"TotalItems\": 12, \"Results\": ["
                + "{\"Id\": \"daq-1\", \"Name\": \"DAQ Driver\", \"ShortDescription\": \"Acquires data\", \"Company\": {\"Value\": \"Maker\"}},"
                + "null,"
                + "{\"Id\": \"daq-2\", \"Name\": \"DAQ Toolkit\"}]}");
            var session = CreateSession();

            var category = session.CategoryInfoList.Single();
            Assert.Equal(Category, category.Id);
            Assert.Equal("Available packages", category.DisplayName);

            var query = new Query(" daq ", Category) { QuerySize = 5 };
            var list = (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(Category);

            // The store's total counts the items of every page; the null item of the page is no hit.
            Assert.Equal(12, list.TotalNumber);
            var hits = Hits(list);
            Assert.Equal(new[] { "DAQ Driver", "DAQ Toolkit" }, hits.Select(hit => hit.Title).ToArray());
            Assert.Equal(new object[] { "daq-1", "daq-2" }, hits.Select(hit => hit.Target).ToArray());

            // The locator was given the key; the items service the trimmed query as a wildcard, the first page and its size.
            var itemsRequest = _requests.Single(request => request.Url.AbsolutePath == "/items");
            Assert.Equal("*daq*", itemsRequest.QueryString["query"]);
            Assert.Equal("1", itemsRequest.QueryString["page"]);
            Assert.Equal("5", itemsRequest.QueryString["pageSize"]);
            Assert.StartsWith("NationalInstruments.PlatformFramework/", itemsRequest.UserAgent);

            // The summary shows the company and the description; what an item lacks is left out.
            var summary = session.GetHitSummary(Category, hits[0]);
            Assert.Equal("DAQ Driver", summary.Title);
            Assert.Equal(new[] { Tuple.Create("Company", "Maker"), Tuple.Create("Description", "Acquires data") }, summary.Members.ToArray());
            Assert.Empty(session.GetHitSummary(Category, hits[1]).Members);
            Assert.Null(session.GetHitSummary(Category, null));
        }

        [Fact]
        public async Task AStoreThatCantBeFoundOrFailsIsASearchErrorOfTheCategoryAndAFailedStartIsTriedAgain()
        {
            Items = request => (500, "{}");
            var session = CreateSession();

            // No service locator is configured: the store can't be found.
            var error = await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("daq", Category), CancellationToken.None));
            Assert.Equal(Category, error.Category);
            Assert.Equal("Unable to find the package store.", error.Message);
            Assert.IsType<StoreApiException>(error.InnerException);

            // Once it is configured, the locator is asked; while it is down, the search fails, and the next search asks
            // it again. The store's failure is the same search error.
            ConfigureStore();
            session = CreateSession();
            LocatorUp = false;
            error = await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("daq", Category), CancellationToken.None));
            Assert.Contains("503", error.InnerException.Message);
            LocatorUp = true;
            error = await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("daq", Category), CancellationToken.None));
            Assert.Equal(Category, error.Category);
            Assert.Contains("500", error.InnerException.Message);

            // An answer without a result list is a store error with no inner exception.
            Items = request => (200, "{\"TotalItems\": 0, \"Results\": null}");
            error = await Assert.ThrowsAsync<SearchException>(() => session.SearchAsync(new Query("daq", Category), CancellationToken.None));
            Assert.Null(error.InnerException);

            Items = request => (200, "{\"TotalItems\": 1, \"Results\": [{\"Id\": \"x\", \"Name\": \"Xnet\"}]}");
            var list = (await session.SearchAsync(new Query("x", Category), CancellationToken.None)).TryGetHitList(Category);
            Assert.Equal("Xnet", list.TryGetHit(0).Title);
        }
    }
}
