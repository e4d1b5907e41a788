/*
 * Runs the repository web service in-process and drives it over HTTP. The RepositoryService
 * fixture starts a database server, a user-services server and a store server, and hands their
 * addresses to the service through RepositoryService__ environment variables. It then launches
 * Program.Main on a pool task and waits for the up endpoint. xunit creates one fixture for the
 * whole RepositoryServiceTests class, so feeds and packages made by one test stay visible to the
 * others. Most writes run as jobs: the reply carries a job id, which Finished polls until the job
 * ends. StoreSyncTests needs no running service.
 */
using System;
using System.Collections.Generic;
using System.Formats.Tar;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MongoStandIn;
using NationalInstruments.RepositoryService.WebApi;
using NationalInstruments.RepositoryService.WebApi.Repository.Store;
using NationalInstruments.RepositoryService.WebApi.Settings;
using NationalInstruments.SystemLink.Logging;
using StorefrontStandIn;
using UserServicesStandIn;
using Xunit;

namespace NationalInstruments.RepositoryService.Tests
{
    /// <summary>
    /// The service as its Program starts it: Kestrel on a free loopback port, the replacement Mongo server, the
    /// user-services stand-in (which knows the key "repo-key") and the store stand-in (holding two items) on their own
    /// ports, settings from the environment.
    /// </summary>
    public sealed class RepositoryService : IDisposable
    {
        /// <summary>
        /// The user-services server is told to accept this key and WhitelistedApiKey is set to it.
        /// Request sends it by default, so test calls are authorized unless a test passes another
        /// key.
        /// </summary>
        public const string ApiKey = "repo-key";

        /// <summary>
        /// Field initializers run before the constructor body, so these servers are started and
        /// their URIs known by the time the settings are written.
        /// </summary>
        private readonly MongoServer _mongo = new MongoServer().Start();
        private readonly UserServicesServer _userServices = new UserServicesServer().AddKey(ApiKey).Start();
        /// <summary>
        /// The store holds ids 8 and 7; the store tests ask for id 7, a missing id 9, and rely on
        /// there being exactly two items.
        /// </summary>
        private readonly StorefrontServer _store = new StorefrontServer()
            .AddItems("[{\"id\":8,\"name\":\"Toolkit\",\"downloadItems\":[]},{\"id\":7,\"name\":\"Scope Driver\",\"downloadItems\":[]}]")
            .Start();

        public RepositoryService()
        {
            // The port is only known to be free when FreePort probes it; the service binds it
            // later, when Main starts.
            var port = FreePort();
            // Every setting must be in the environment before Program.Main runs, since the service
            // reads its settings from there.
            Set("Port", port.ToString());
            Set("BindingAddress", "http://127.0.0.1");
            Set("UserServicesUri", _userServices.Uri.ToString());
            Set("WhitelistedApiKey", ApiKey);
            Set("MongoConnectionString", _mongo.ConnectionString("nirepo"));
            Set("StoreApiLocatorUri", _store.Uri.ToString());
            // A fresh folder for each fixture keeps files of earlier runs out of this run's feeds.
            Set("BaseFilePath", Path.Combine(Path.GetTempPath(), "repo-tests-" + Guid.NewGuid().ToString("N")));
            // The 30-second timeout bounds each single request; WaitUntilUp and Finished bound the
            // total waiting with their own loop counts.
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromSeconds(30) };
            // Main is started on a pool task and not awaited; whether the service is ready is
            // judged by WaitUntilUp instead.
            _ = Task.Run(() => WebApi.Program.Main(Array.Empty<string>()));
            // The fixture constructor is synchronous, so it blocks here; with 300 tries 100 ms
            // apart, WaitUntilUp gives up after roughly 30 seconds plus request time.
            WaitUntilUp().GetAwaiter().GetResult();
        }

        public HttpClient Client { get; }

        /// <summary>
        /// Paths are relative to Client.BaseAddress. A body is serialized with default
        /// System.Text.Json options, so anonymous-object property names such as name, feedName and
        /// platform go out exactly as written.
        /// </summary>
        public HttpRequestMessage Request(HttpMethod method, string path, object body = null, string apiKey = ApiKey)
        {
            var request = new HttpRequestMessage(method, path);
            request.Headers.Add("x-ni-api-key", apiKey);
            if (body != null)
            {
                request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            }

            return request;
        }

        public async Task<(HttpStatusCode Status, JsonNode Body)> Send(HttpRequestMessage request)
        {
            using var response = await Client.SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            // An empty reply yields a null body rather than a parse error, so callers that only
            // check the status still work; a non-empty reply must be JSON or Parse throws.
            return (response.StatusCode, string.IsNullOrEmpty(text) ? null : JsonNode.Parse(text));
        }

        /// <summary>
        /// Waits for the job the reply names and returns it once it has ended.
        /// </summary>
        public async Task<JsonNode> Finished(string jobId)
        {
            // 200 polls 100 ms apart give a job about 20 seconds, plus request time, before the
            // TimeoutException.
            for (var i = 0; i < 200; i++)
            {
                var (_, body) = await Send(Request(HttpMethod.Get, $"nirepo/v1/jobs?id={jobId}"));
                // The query by id must return exactly one job, or Single throws.
                var job = body["jobs"].AsArray().Single();
                // Any status other than PENDING or RUNNING counts as ended, failures included, so
                // callers check the returned status themselves.
                if ((string)job["status"] != "PENDING" && (string)job["status"] != "RUNNING")
                {
                    return job;
                }

                await Task.Delay(100);
            }

            throw new TimeoutException($"Job {jobId} did not end.");
        }

        public void Dispose()
        {
            _userServices.Dispose();
            _mongo.Dispose();
            _store.Dispose();
        }

        /// <summary>
        /// Microsoft.Extensions.Configuration reads a double underscore in an environment variable
        /// name as a section separator, so "RepositoryService__Port" becomes the key
        /// RepositoryService:Port.
        /// </summary>
        private static void Set(string name, string value) => Environment.SetEnvironmentVariable("RepositoryService__" + name, value);

        private async Task WaitUntilUp()
        {
            for (var i = 0; i < 300; i++)
            {
                try
                {
                    // While Kestrel is still starting, connecting throws HttpRequestException,
                    // which is swallowed so the loop retries; a non-success status is retried as
                    // well.
                    using var response = await Client.GetAsync("up");
                    if (response.IsSuccessStatusCode)
                    {
                        return;
                    }
                }
                catch (HttpRequestException)
                {
                }

                await Task.Delay(100);
            }

            throw new TimeoutException("The repository service did not start.");
        }

        internal static int FreePort()
        {
            // Port 0 asks the operating system for any free loopback port. The listener is stopped
            // before returning so that the service can bind the port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    /// <summary>
    /// IClassFixture gives every test of this class the same RepositoryService instance and
    /// database. Feed names therefore differ between tests, such as "tools" and "Bench Tools".
    /// </summary>
    public class RepositoryServiceTests : IClassFixture<RepositoryService>
    {
        private readonly RepositoryService _service;

        public RepositoryServiceTests(RepositoryService service)
        {
            _service = service;
        }

        [Fact]
        public async Task FeedAndUploadedPackage_AreListedAndFetched()
        {
            // The reply carries only a jobId; the new feed's id is read from the finished job's
            // resourceId.
            var (status, created) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { name = "tools", description = "Tools", platform = "WINDOWS" }));
            Assert.Equal(HttpStatusCode.OK, status);
            var feedJob = await _service.Finished((string)created["jobId"]);
            Assert.Equal("SUCCEEDED", (string)feedJob["status"]);
            var feedId = (string)feedJob["resourceId"];

            var upload = _service.Request(HttpMethod.Post, "nirepo/v1/upload-packages");
            // The multipart part is named "file", and the service sees the given file name. The
            // reply lists one job id per uploaded file, so index 0 is this package.
            upload.Content = new MultipartFormDataContent { { new ByteArrayContent(Nipkg("ni-tool", "1.2.3")), "file", "ni-tool_1.2.3_windows_x64.nipkg" } };
            var (uploadStatus, uploaded) = await _service.Send(upload);
            Assert.Equal(HttpStatusCode.OK, uploadStatus);
            var packageJob = await _service.Finished((string)uploaded["jobIds"][0]);
            Assert.Equal("SUCCEEDED", (string)packageJob["status"]);
            var packageId = (string)packageJob["resourceId"];

            // Linking the package into the feed is a job of its own and must finish before the
            // listings below reflect it.
            var (_, added) = await _service.Send(_service.Request(HttpMethod.Post, $"nirepo/v1/feeds/{feedId}/add-package-references", new { packageReferences = new[] { packageId } }));
            Assert.Equal("SUCCEEDED", (string)(await _service.Finished((string)added["jobId"]))["status"]);

            var (_, feeds) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/feeds"));
            var feed = feeds["feeds"].AsArray().Single(f => (string)f["id"] == feedId);
            Assert.Equal("tools", (string)feed["name"]);
            // The link is recorded on both sides: the feed lists the package here, and the package
            // lists the feed at the end of the test.
            Assert.Equal(new[] { packageId }, feed["packageReferences"].AsArray().Select(p => (string)p));

            var (_, fetchedFeed) = await _service.Send(_service.Request(HttpMethod.Get, $"nirepo/v1/feeds/{feedId}"));
            Assert.Equal("Tools", (string)fetchedFeed["feed"]["description"]);

            var (_, packages) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/packages"));
            Assert.Contains(packages["packages"].AsArray(), p => (string)p["id"] == packageId);

            var (_, package) = await _service.Send(_service.Request(HttpMethod.Get, $"nirepo/v1/packages/{packageId}"));
            Assert.Equal("ni-tool", (string)package["package"]["metadata"]["packageName"]);
            Assert.Equal("1.2.3", (string)package["package"]["metadata"]["version"]);
            Assert.Equal(new[] { feedId }, package["package"]["feedReferences"].AsArray().Select(f => (string)f));
        }

        [Fact]
        public async Task FeedIndex_IsServedUnderTheFeedsNameBeforeAndAfterARename()
        {
            var (_, created) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { name = "Bench Tools", description = "Tools", platform = "WINDOWS" }));
            var feedJob = await _service.Finished((string)created["jobId"]);
            Assert.Equal("SUCCEEDED", (string)feedJob["status"]);
            var feedId = (string)feedJob["resourceId"];

            // The index path is made from the feed name: "Bench Tools" gives bench-tools, lower
            // case with the space turned into a hyphen.
            var (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/bench-tools/Packages"));
            Assert.Equal(HttpStatusCode.OK, status);

            var (_, renamed) = await _service.Send(_service.Request(HttpMethod.Put, $"nirepo/v1/feeds/{feedId}/metadata", new { name = "Lab Tools", description = "Tools" }));
            Assert.Equal("SUCCEEDED", (string)(await _service.Finished((string)renamed["jobId"]))["status"]);

            (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/lab-tools/Packages"));
            Assert.Equal(HttpStatusCode.OK, status);
            (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/bench-tools/Packages"));
            // After the rename the old path no longer serves the index and answers 400.
            Assert.Equal(HttpStatusCode.BadRequest, status);
        }

        [Fact]
        public async Task StoreItems_AreQueriedPagedAndFetchedFromTheStore()
        {
            // "SCOPE" finds "Scope Driver", so matching ignores case, and "Toolkit" is left out.
            var (status, found) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/store/items?query=SCOPE"));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(new[] { "Scope Driver" }, found["items"].AsArray().Select(i => (string)i["storeItemName"]));

            // Sorted by name; a page past the end is the last page.
            var (_, page) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/store/items?pageSize=1&pageNumber=5"));
            // With two items, one per page, the last page holds "Toolkit" and is reported as
            // number 1 of 2, so pages are numbered from 0.
            Assert.Equal(1, (int)page["pageNumber"]);
            Assert.Equal(2, (int)page["totalPages"]);
            Assert.Equal("Toolkit", (string)page["items"][0]["storeItemName"]);

            var (_, item) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/store/items/7"));
            Assert.Equal("Scope Driver", (string)item["storeItem"]["storeItemName"]);

            var (missingStatus, missing) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/store/items/9"));
            // An id the store does not hold answers 400 with a named error rather than 404.
            Assert.Equal(HttpStatusCode.BadRequest, missingStatus);
            Assert.Equal("Repository.StoreItemWithIdNotFound", (string)missing["error"]["name"]);
        }

        [Fact]
        public async Task FeedWithoutName_IsRefusedWithTheKeysAtFault()
        {
            // With neither name nor feedName in the body, the reply collects several inner errors.
            var (status, body) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { platform = "WINDOWS" }));

            Assert.Equal(HttpStatusCode.BadRequest, status);
            var inner = body["error"]["innerErrors"].AsArray();
            Assert.Contains(inner, e => (string)e["name"] == "Skyline.MissingRequiredJsonKey" && (string)e["args"][0] == "feedName");
            Assert.Contains(inner, e => (string)e["name"] == "Repository.InvalidFeedName");
        }

        [Fact]
        public async Task FeedNameWithAForbiddenCharacter_IsRefusedWhateverTheNameField()
        {
            // The controller names the feed after feedName, so a bad feedName is refused, and named, with a blank or a good name beside it.
            foreach (var name in new[] { string.Empty, "tools" })
            {
                var (status, body) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { name, feedName = "tools?", platform = "WINDOWS" }));

                Assert.Equal(HttpStatusCode.BadRequest, status);
                Assert.Equal("Repository.InvalidFeedName", (string)body["error"]["name"]);
                Assert.Equal("tools?", (string)body["error"]["args"][0]);
            }
        }

        [Fact]
        public async Task UnknownApiKey_IsUnauthorized()
        {
            // The user-services server knows only ApiKey, so this key is refused before any feed
            // is read.
            var (status, body) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/feeds", apiKey: "not-a-key"));

            Assert.Equal(HttpStatusCode.Unauthorized, status);
            Assert.Equal("Skyline.Unauthorized", (string)body["error"]["name"]);
        }

        /// <summary>
        /// A package file as the repository reads it: an ar archive whose control.tar.gz holds the control file.
        /// </summary>
        private static byte[] Nipkg(string name, string version)
        {
            var control = Encoding.UTF8.GetBytes($"Package: {name}\nVersion: {version}\nArchitecture: windows_x64\nDescription: A tool\nMaintainer: Tests\n");
            using var controlArchive = new MemoryStream();
            // The gzip stream must be closed, ending its compressed data, before controlArchive is
            // read below. The inner using block does that, and leaveOpen keeps the memory stream
            // usable afterwards.
            using (var gzip = new GZipStream(controlArchive, CompressionLevel.Fastest, leaveOpen: true))
            using (var tar = new TarWriter(gzip))
            {
                tar.WriteEntry(new PaxTarEntry(TarEntryType.RegularFile, "./control") { DataStream = new MemoryStream(control) });
            }

            using var package = new MemoryStream();
            void Member(string fileName, byte[] data)
            {
                // This is an ar member header of 60 bytes: name with a trailing slash (16), time 0
                // (12), owner 0 (6), group 0 (6), mode (8), size (10), then the two-byte "`\n". A
                // name therefore fits only up to 15 characters; "control.tar.gz/" is 15.
                var header = $"{fileName + "/",-16}{0,-12}{0,-6}{0,-6}{"100644",-8}{data.Length,-10}`\n";
                package.Write(Encoding.ASCII.GetBytes(header));
                package.Write(data);
                // ar starts every member at an even offset, so odd-length data gets one newline of
                // padding. "2.0\n" is 4 bytes and gets none.
                if (data.Length % 2 == 1)
                {
                    package.WriteByte((byte)'\n');
                }
            }

            package.Write(Encoding.ASCII.GetBytes("!<arch>\n"));
            // Only two members are written, in this order: the version marker, then the control
            // archive.
            Member("debian-binary", Encoding.ASCII.GetBytes("2.0\n"));
            Member("control.tar.gz", controlArchive.ToArray());
            return package.ToArray();
        }
    }

    /// <summary>
    /// No RepositoryService fixture is used here: only the store client and its hosted service are
    /// built, with no web host.
    /// </summary>
    public class StoreSyncTests
    {
        [Fact]
        public async Task StoreLoad_StopsWaitingWhenTheHostAbortsTheStart_WhileNoStoreAnswers()
        {
            // The store client as the service registers it (retrying for ever), asking a port where nothing listens.
            var settings = new SettingsProvider(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["StoreApiLocatorUri"] = $"http://127.0.0.1:{RepositoryService.FreePort()}/",
                ["UserServicesUri"] = "http://127.0.0.1:1/",
            }).Build());
            var logger = new Logger(new LoggerOptionsBuilder().Build());
            // The provider is built from the same registration methods the service uses, so the
            // store client gets the service's own HTTP client setup.
            using var services = new ServiceCollection().AddBasicDependencies(settings, logger).AddHttpClients(settings, logger).BuildServiceProvider();
            using var sync = new StoreSyncHostedService(services.GetRequiredService<StoreApiClient>(), logger);

            // The token is cancelled after 2 seconds, as a host cancels StartAsync when its start
            // is aborted.
            using var abort = new CancellationTokenSource(TimeSpan.FromSeconds(2));
            var start = sync.StartAsync(abort.Token);
            // WhenAny returns whichever task ends first and does not throw for a faulted or
            // cancelled task. The test passes only if StartAsync ends, in any state, before the
            // 30-second delay.
            Assert.Same(start, await Task.WhenAny(start, Task.Delay(TimeSpan.FromSeconds(30))));
        }
    }
}
