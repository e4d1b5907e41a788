using System;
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
using System.Threading.Tasks;
using MongoStandIn;
using NationalInstruments.RepositoryService.WebApi;
using UserServicesStandIn;
using Xunit;

namespace NationalInstruments.RepositoryService.Tests
{
    /// <summary>
    /// The service as its Program starts it: Kestrel on a free loopback port, the replacement Mongo server and the
    /// user-services stand-in (which knows the key "repo-key") on their own ports, settings from the environment.
    /// </summary>
    public sealed class RepositoryService : IDisposable
    {
        public const string ApiKey = "repo-key";

        private readonly MongoServer _mongo = new MongoServer().Start();
        private readonly UserServicesServer _userServices = new UserServicesServer().AddKey(ApiKey).Start();

        public RepositoryService()
        {
            var port = FreePort();
            Set("Port", port.ToString());
            Set("BindingAddress", "http://127.0.0.1");
            Set("UserServicesUri", _userServices.Uri.ToString());
            Set("WhitelistedApiKey", ApiKey);
            Set("MongoConnectionString", _mongo.ConnectionString("nirepo"));
            Set("StoreApiLocatorUri", $"http://127.0.0.1:{FreePort()}/");
            Set("BaseFilePath", Path.Combine(Path.GetTempPath(), "repo-tests-" + Guid.NewGuid().ToString("N")));
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromSeconds(30) };
            _ = Task.Run(() => WebApi.Program.Main(Array.Empty<string>()));
            WaitUntilUp().GetAwaiter().GetResult();
        }

        public HttpClient Client { get; }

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
            return (response.StatusCode, string.IsNullOrEmpty(text) ? null : JsonNode.Parse(text));
        }

        /// <summary>
        /// Waits for the job the reply names and returns it once it has ended.
        /// </summary>
        public async Task<JsonNode> Finished(string jobId)
        {
            for (var i = 0; i < 200; i++)
            {
                var (_, body) = await Send(Request(HttpMethod.Get, $"nirepo/v1/jobs?id={jobId}"));
                var job = body["jobs"].AsArray().Single();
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
        }

        private static void Set(string name, string value) => Environment.SetEnvironmentVariable("RepositoryService__" + name, value);

        private async Task WaitUntilUp()
        {
            for (var i = 0; i < 300; i++)
            {
                try
                {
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

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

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
            var (status, created) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { name = "tools", description = "Tools", platform = "WINDOWS" }));
            Assert.Equal(HttpStatusCode.OK, status);
            var feedJob = await _service.Finished((string)created["jobId"]);
            Assert.Equal("SUCCEEDED", (string)feedJob["status"]);
            var feedId = (string)feedJob["resourceId"];

            var upload = _service.Request(HttpMethod.Post, "nirepo/v1/upload-packages");
            upload.Content = new MultipartFormDataContent { { new ByteArrayContent(Nipkg("ni-tool", "1.2.3")), "file", "ni-tool_1.2.3_windows_x64.nipkg" } };
            var (uploadStatus, uploaded) = await _service.Send(upload);
            Assert.Equal(HttpStatusCode.OK, uploadStatus);
            var packageJob = await _service.Finished((string)uploaded["jobIds"][0]);
            Assert.Equal("SUCCEEDED", (string)packageJob["status"]);
            var packageId = (string)packageJob["resourceId"];

            var (_, added) = await _service.Send(_service.Request(HttpMethod.Post, $"nirepo/v1/feeds/{feedId}/add-package-references", new { packageReferences = new[] { packageId } }));
            Assert.Equal("SUCCEEDED", (string)(await _service.Finished((string)added["jobId"]))["status"]);

            var (_, feeds) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/feeds"));
            var feed = feeds["feeds"].AsArray().Single(f => (string)f["id"] == feedId);
            Assert.Equal("tools", (string)feed["name"]);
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
        public async Task FeedWithoutName_IsRefusedWithTheKeysAtFault()
        {
            var (status, body) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { platform = "WINDOWS" }));

            Assert.Equal(HttpStatusCode.BadRequest, status);
            var inner = body["error"]["innerErrors"].AsArray();
            Assert.Contains(inner, e => (string)e["name"] == "Skyline.MissingRequiredJsonKey" && (string)e["args"][0] == "feedName");
            Assert.Contains(inner, e => (string)e["name"] == "Repository.InvalidFeedName");
        }

        [Fact]
        public async Task UnknownApiKey_IsUnauthorized()
        {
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
            using (var gzip = new GZipStream(controlArchive, CompressionLevel.Fastest, leaveOpen: true))
            using (var tar = new TarWriter(gzip))
            {
                tar.WriteEntry(new PaxTarEntry(TarEntryType.RegularFile, "./control") { DataStream = new MemoryStream(control) });
            }

            using var package = new MemoryStream();
            void Member(string fileName, byte[] data)
            {
                var header = $"{fileName + "/",-16}{0,-12}{0,-6}{0,-6}{"100644",-8}{data.Length,-10}`\n";
                package.Write(Encoding.ASCII.GetBytes(header));
                package.Write(data);
                if (data.Length % 2 == 1)
                {
                    package.WriteByte((byte)'\n');
                }
            }

            package.Write(Encoding.ASCII.GetBytes("!<arch>\n"));
            Member("debian-binary", Encoding.ASCII.GetBytes("2.0\n"));
            Member("control.tar.gz", controlArchive.ToArray());
            return package.ToArray();
        }
    }
}
