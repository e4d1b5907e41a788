/*
 * Runs the unified search pane and the online help search against an HttpListener on a free
 * loopback port chosen when each test instance is built. A background loop stores each request in
 * _lastRequest and answers with whatever Answer holds at that moment, so a test sets Answer before
 * it searches. Tests point the plug-in's service URL preference at this listener. Dispose closes
 * the listener, which ends the loop, and clears that preference. Every host comes from a type
 * catalog holding CompositionHost and Session plus the parts the test names.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.Command;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp;
using NationalInstruments.Restricted.Search.Plugins.SearchPlugin.PackageManager;
using NationalInstruments.Restricted.Search.Plugins.UI.UnifiedPopup;
using NationalInstruments.Shell;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The unified search pane's categories, each shown by the view model the exported provider gives its plug-in, and
    /// the online help search: it asks the online help service that the preference names (here a server on this
    /// machine) and its hits open their pages.
    /// </summary>
    public sealed class OnlineHelpSearchTests : IDisposable
    {
        /// <summary>
        /// Client id passed to Session.Initialize by every test in this class that searches.
        /// </summary>
        private static readonly Guid UnifiedSearchClient = new Guid("{C4421260-2122-48A1-B7A8-3910667D2D0A}");
        /// <summary>
        /// Taken from the plug-in's own constant, so assertions compare against the exact id the
        /// session reports for the category.
        /// </summary>
        private const string Category = OnlineHelpSearchPlugin.OnlineHelpCategoryId;

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _baseUrl;
        /// <summary>
        /// Written by the serving loop on a thread-pool thread and read by the test after the
        /// awaited search returns; only the latest request is kept.
        /// </summary>
        private HttpListenerRequest _lastRequest;

        public OnlineHelpSearchTests()
        {
            // Port 0 makes the system pick a free loopback port; the probe is stopped at once so
            // the HttpListener can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The URL ends with "/" because HttpListener requires every prefix to end with a
            // slash.
            _baseUrl = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _listener.Prefixes.Add(_baseUrl);
            _listener.Start();
            // The loop is not awaited; it runs until Dispose closes the listener.
            Task.Run(ServeAsync);
        }

        /// <summary>Gets or sets what the help service answers: the status and the body.</summary>
        private (int Status, string Body) Answer { get; set; }

        public void Dispose()
        {
            // Closing makes the pending GetContextAsync throw, and the loop's catch turns that
            // into a return.
            _listener.Close();
            // Preferences outlive the test instance; without this, the unconfigured-service case
            // could see a URL left by the previous test.
            PreferencesHelper.ClearPreference(typeof(OnlineHelpSearchPlugin), "OnlineHelpServiceUrl");
        }

        private async Task ServeAsync()
        {
            // IsListening becomes false after Close, so the loop stops between requests.
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // These exception types are the ones a closed or disposed listener raises; any
                    // other exception ends the task unobserved.
                    return;
                }
                _lastRequest = context.Request;
                // Body and Status are read separately from Answer, so tests change Answer only
                // between searches.
                var bytes = Encoding.UTF8.GetBytes(Answer.Body);
                context.Response.StatusCode = Answer.Status;
                // The content type stays XML for every status, including the 500 case with its
                // empty body.
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                // Closing the response completes the client's read; without it the search would
                // wait.
                context.Response.Close();
            }
        }

        /// <summary>
        /// Builds a fresh host on each call. For example,
        /// CreateHost(typeof(OnlineHelpSearchPlugin)) gives a catalog of three types.
        /// </summary>
        private static ICompositionHost CreateHost(params Type[] parts)
        {
            return CompositionHost.InitializeNew(new TypeCatalog(new[] { typeof(CompositionHost), typeof(Session) }.Concat(parts)));
        }

        [Fact]
        public void TheSearchPaneShowsEachCategoryWithTheViewModelTheProviderGivesItsPlugin()
        {
            // The four plug-ins are listed here; the order of categories asserted below is what
            // the session reports.
            var host = CreateHost(
                typeof(CommandSearchPlugin),
                typeof(ProjectFileIndexPlugin),
                typeof(OnlineHelpSearchPlugin),
                typeof(PackageManagerSearchPlugin),
                typeof(StoreServiceConfiguration),
                typeof(PluginsViewModelProvider));

            // The pane of an edit site lists the session's categories, each shown by the view model that the exported
            // provider naming its plug-in makes.
            var viewModels = new SearchPaneViewModel(new DocumentEditSite(host)).Categories;

            // Compares id and runtime view-model type pairs in order. Online help and the package
            // manager share OnlineContentCategoryViewModel, so only their ids tell them apart.
            Assert.Equal(
                new[]
                {
                    Tuple.Create(CommandSearchPlugin.CommandCategoryId, typeof(CommandCategoryViewModel)),
                    Tuple.Create(ProjectFileIndexPlugin.ProjectFileCategoryId, typeof(ProjectCategoryViewModel)),
                    Tuple.Create(Category, typeof(OnlineContentCategoryViewModel)),
                    Tuple.Create(PackageManagerSearchPlugin.PackageManagerCategoryId, typeof(OnlineContentCategoryViewModel)),
                },
                viewModels.Select(category => Tuple.Create(category.Id, category.GetType())).ToArray());
            // Index 2 is the online help category in the order asserted above.
            Assert.Equal("Online manual", viewModels[2].DisplayName);
        }

        [Fact]
        public async Task AnOnlineHelpSearchAsksTheConfiguredServiceAndItsHitsOpenTheirPages()
        {
            // The base URL plus "help" is what makes the requests arrive at the path /help.
            PreferencesHelper.SetPreference(typeof(OnlineHelpSearchPlugin), "OnlineHelpServiceUrl", _baseUrl + "help");
            // totalCount says 14 but only two Result elements follow, which separates the reported
            // total from the hits returned; the second result has an empty Title.
            Answer = (200,
                "<Response><Results totalCount=\"14\" extSearchURL=\"http://help.test/all?q=daq\">"
                + "<Result><Property name=\"Title\">DAQ Assistant</Property><Target>http://help.test/daq.html</Target></Result>"
                + "<Result><Property name=\"Title\"></Property><Target>http://help.test/untitled.html</Target></Result>"
                + "</Results></Response>");
            // OnlineHelpActionPlugin is included because the open and see-all actions below need
            // it.
            var host = CreateHost(typeof(OnlineHelpSearchPlugin), typeof(OnlineHelpActionPlugin));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(UnifiedSearchClient);

            // The text has surrounding spaces, and the numbers become offset 0 and count 6, as the
            // query string checks below show.
            var list = (await session.SearchAsync(new Query(" daq ", 0, 6, Category), CancellationToken.None)).TryGetHitList(Category);

            // The service was given the trimmed query and the page; its total counts all the pages.
            Assert.Equal("/help", _lastRequest.Url.AbsolutePath);
            Assert.Equal("daq", _lastRequest.QueryString["query"]);
            Assert.Equal("0", _lastRequest.QueryString["offset"]);
            Assert.Equal("6", _lastRequest.QueryString["count"]);
            // 14 comes from the totalCount attribute, not from the two hits in the body.
            Assert.Equal(14, list.TotalNumber);

            // A hit with an empty title is titled with its address.
            var hits = list.ToList();
            // The second hit's empty title falls back to its Target.
            Assert.Equal(new[] { "DAQ Assistant", "http://help.test/untitled.html" }, hits.Select(hit => hit.Title).ToArray());

            // Opening a hit opens its page; "see all matches" the service's page of all the matches (recorded, not
            // shown, while the test log is on).
            var testLog = typeof(OnlineHelpSearchPlugin).Assembly.GetType("NationalInstruments.Restricted.Search.Plugins.SearchPlugin.OnlineHelp.OnlineHelpActionTestLog");
            var isTesting = testLog.GetProperty("IsTesting", BindingFlags.Static | BindingFlags.NonPublic);
            var lastUri = testLog.GetProperty("LastUri", BindingFlags.Static | BindingFlags.NonPublic);
            // Static flag. While it is set, the actions record the URI in LastUri instead of
            // showing the page. The finally block resets it so other tests are not affected.
            isTesting.SetValue(null, true);
            try
            {
                await session.OpenHitAsync(Category, hits[0]);
                Assert.Equal("http://help.test/daq.html", lastUri.GetValue(null));
                // Invoked on hits[1], yet the expected URI is the Results element's extSearchURL,
                // so see-all uses the list's page rather than the hit's target.
                await session.InvokeHitExtendedActionAsync(Category, hits[1], SearchActionIdentifiers.ClickSeeAllMatchesButtonId);
                Assert.Equal("http://help.test/all?q=daq", lastUri.GetValue(null));
            }
            finally
            {
                // Runs even when an assertion fails, because the flag is static.
                isTesting.SetValue(null, false);
            }
        }

        [Fact]
        public async Task AnUnconfiguredFailingOrInvalidServiceIsASearchErrorOfTheCategory()
        {
            // No action plugin and no service URL preference, so the first search hits the
            // unconfigured case.
            var host = CreateHost(typeof(OnlineHelpSearchPlugin));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(UnifiedSearchClient);
            // Reused for all three cases; this Query overload gives only the text and the
            // category.
            Task<IHitListHolder> SearchAsync() => session.SearchAsync(new Query("daq", Category), CancellationToken.None);

            // No service is configured.
            var error = await Assert.ThrowsAsync<SearchException>(SearchAsync);
            Assert.Equal(Category, error.Category);
            // With no preference set, the search fails before any request reaches the listener.
            Assert.Equal("Unable to find the online help service.", error.Message);

            // The service fails.
            PreferencesHelper.SetPreference(typeof(OnlineHelpSearchPlugin), "OnlineHelpServiceUrl", _baseUrl + "help");
            // Status 500 with an empty body.
            Answer = (500, string.Empty);
            error = await Assert.ThrowsAsync<SearchException>(SearchAsync);
            Assert.Equal(Category, error.Category);
            // The status code appears in the inner exception's message; the outer message is not
            // checked here.
            Assert.Contains("500", error.InnerException.Message);

            // Its answer has no results element.
            Answer = (200, "<Response />");
            // A 200 answer whose Response element has no Results child.
            error = await Assert.ThrowsAsync<SearchException>(SearchAsync);
            Assert.Equal(Category, error.Category);
            Assert.Equal("The server's response is not valid.", error.Message);
        }
    }
}
