/*
 * Runs the systems management web service in-process for xUnit and drives its jobs API over HTTP.
 * The service is pointed by SKYLINE_SYSMGMT_ environment variables at local database,
 * user-services and salt master servers. The fixture is built once per test class: it picks free
 * loopback ports, sets the variables, starts Program.Main on a background task and polls the up
 * endpoint before any test runs. Tests register a system by connecting a minion and retrying job
 * creation until no error comes back. They then poll the job by jid until a result appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using MongoStandIn;
using SaltMasterStandIn;
using UserServicesStandIn;
using Xunit;

namespace NationalInstruments.SystemsManagementService.Tests
{
    /// <summary>
    /// The service as its Program starts it: Kestrel on a free loopback port, over the replacement Mongo server,
    /// the user-services stand-in (which knows the key "sms-key") and the salt master stand-in, each on its own
    /// port; nothing answers at the licence service's address, so no licence is granted.
    /// </summary>
    public sealed class SystemsManagementService : IDisposable
    {
        /// <summary>
        /// This is the key the user-services server accepts and the service whitelists; Send uses
        /// it by default.
        /// </summary>
        public const string ApiKey = "sms-key";

        private readonly MongoServer _mongo = new MongoServer().Start();
        private readonly UserServicesServer _userServices = new UserServicesServer().AddKey(ApiKey).Start();

        public SystemsManagementService()
        {
            // Every variable is set before Program.Main is started below, so the service finds
            // them all at startup.
            Salt = new SaltMasterServer(0, "salt", "salt-password").Start();
            var port = FreePort();
            Set("PORT", port.ToString());
            Set("BINDINGADDRESS", "http://127.0.0.1");
            Set("USERSERVICESURI", _userServices.Uri.ToString());
            Set("WHITELISTEDAPIKEY", ApiKey);
            // This is a second free port that nothing listens on, so requests to the licence
            // service fail.
            Set("LICENSESERVICEURI", $"http://127.0.0.1:{FreePort()}/");
            Set("MONGOCONNECTIONSTRING", _mongo.ConnectionString("systemsmanagement"));
            // This variable lacks the SKYLINE_SYSMGMT_ prefix, so it is set directly. It names a
            // separate nisalt database on the same server.
            Environment.SetEnvironmentVariable("SKYLINE_SMS_MONGO_CUSTOMCONNECTIONSTRING", _mongo.ConnectionString("nisalt"));
            Set("SALTAPIHOST", "127.0.0.1");
            Set("SALTAPIPORT", Salt.Port.ToString());
            Set("SALTAPIPASSWORD", "salt-password");
            // A short polling interval and no on-connect delay keep jobs within the 30-second
            // polling limits used below.
            Set("SCHEDULERPOLLINGINTERVALMS", "100");
            Set("ONCONNECTJOBEXECUTIONDELAYMS", "0");
            Client = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromSeconds(60) };
            // Main runs on a pool thread and is not awaited. The constructor blocks on WaitUntilUp
            // instead, since a constructor cannot be async.
            _ = Task.Run(() => WebApi.Program.Main(Array.Empty<string>()));
            WaitUntilUp().GetAwaiter().GetResult();
        }

        public SaltMasterServer Salt { get; }

        public HttpClient Client { get; }

        public async Task<(HttpStatusCode Status, JsonNode Body)> Send(HttpMethod method, string path, object body = null, string apiKey = ApiKey)
        {
            using var request = new HttpRequestMessage(method, path);
            // Every request carries the key header, including the invalid key a test may pass.
            request.Headers.Add("x-ni-api-key", apiKey);
            if (body != null)
            {
                request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            }

            using var response = await Client.SendAsync(request);
            var text = await response.Content.ReadAsStringAsync();
            // An empty body becomes a null node, so callers must not index Body on responses
            // without content.
            return (response.StatusCode, string.IsNullOrEmpty(text) ? null : JsonNode.Parse(text));
        }

        /// <summary>
        /// Connects a system to the salt master and waits until the service manages it: a job for it is then
        /// created without a not-found error.
        /// </summary>
        public async Task<JsonNode> RegisterSystemAndCreateJob(string systemId, params string[] functions)
        {
            Salt.ConnectMinion(systemId);
            // This makes up to 300 tries 100 ms apart, about 30 seconds. Creation answers 201 even
            // for a system the service does not yet know, with an error object, so success means
            // no error.
            for (var i = 0; i < 300; i++)
            {
                var (status, job) = await Send(HttpMethod.Post, "nisysmgmt/v1/jobs", new { tgt = new[] { systemId }, fun = functions });
                Assert.Equal(HttpStatusCode.Created, status);
                if (job["error"] == null)
                {
                    return job;
                }

                await Task.Delay(100);
            }

            throw new TimeoutException($"System {systemId} was not registered.");
        }

        /// <summary>
        /// The job on the system once it has ended.
        /// </summary>
        public async Task<JsonNode> Finished(string jid)
        {
            // Polls by jid for about 30 seconds, and a job counts as ended once its result field
            // is present. SingleOrDefault throws if more than one job matches.
            for (var i = 0; i < 300; i++)
            {
                var (_, jobs) = await Send(HttpMethod.Get, $"nisysmgmt/v1/jobs?jid={jid}");
                var job = jobs.AsArray().SingleOrDefault();
                if (job?["result"] != null)
                {
                    return job;
                }

                await Task.Delay(100);
            }

            throw new TimeoutException($"Job {jid} did not end.");
        }

        /// <summary>
        /// Disposes the three servers the fixture started; the service's host is not stopped here.
        /// </summary>
        public void Dispose()
        {
            Salt.Dispose();
            _userServices.Dispose();
            _mongo.Dispose();
        }

        private static void Set(string name, string value) => Environment.SetEnvironmentVariable("SKYLINE_SYSMGMT_" + name, value);

        private async Task WaitUntilUp()
        {
            // Connection errors while the host is still starting are swallowed and retried, as are
            // non-success answers.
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

            throw new TimeoutException("The systems management service did not start.");
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system choose a free port. The listener is stopped at once
            // so the service can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }

    /// <summary>
    /// All tests share one fixture, and so one service and one database, so each test uses its own
    /// system id.
    /// </summary>
    public class SystemsManagementServiceTests : IClassFixture<SystemsManagementService>
    {
        private readonly SystemsManagementService _service;

        public SystemsManagementServiceTests(SystemsManagementService service)
        {
            _service = service;
        }

        [Fact]
        public async Task RegisteredSystem_RunsACreatedJob_WhichIsReadBack()
        {
            var created = await _service.RegisterSystemAndCreateJob("system-1", "test.ping");
            var jid = (string)created["jid"];
            Assert.False(string.IsNullOrEmpty(jid));
            // The request sent no metadata, yet the created job carries orgId org-1.
            Assert.Equal("org-1", (string)created["metadata"]["orgId"]);

            var job = await _service.Finished(jid);

            Assert.Equal("system-1", (string)job["id"]);
            Assert.Equal(new[] { "test.ping" }, job["config"]["fun"].AsArray().Select(f => (string)f));
            // The stored state has two names (Succeeded, Completed); either may be written.
            Assert.Contains((string)job["state"], new[] { "Succeeded", "Completed" });
            Assert.Equal(new[] { true }, job["result"]["success"].AsArray().Select(s => (bool)s));
        }

        [Fact]
        public async Task JobWithAFunctionTheSystemLacks_Fails()
        {
            var created = await _service.RegisterSystemAndCreateJob("system-2", "test.ping", "no.such_function");

            var job = await _service.Finished((string)created["jid"]);

            Assert.Equal("Failed", (string)job["state"]);
            // retcode 0 is for test.ping and 1 for the missing function; that single failure marks
            // the whole job Failed.
            Assert.Equal(new[] { 0, 1 }, job["result"]["retcode"].AsArray().Select(c => (int)c));
        }

        [Fact]
        public async Task JobForAMissingSystem_CarriesSystemNotFound()
        {
            var (status, body) = await _service.Send(HttpMethod.Post, "nisysmgmt/v1/jobs", new { tgt = new[] { "no-such-system" }, fun = new[] { "test.ping" } });

            Assert.Equal(HttpStatusCode.Created, status);
            // An unknown target still yields 201, but with an empty jid and a SystemNotFound inner
            // error naming the target.
            Assert.Equal(string.Empty, (string)body["jid"]);
            var inner = body["error"]["innerErrors"].AsArray().Single();
            Assert.Equal("SystemsManagement.SystemNotFound", (string)inner["name"]);
            Assert.Equal("no-such-system", (string)inner["resourceId"]);
        }

        [Fact]
        public async Task JobWithTheUserAndOrgInItsMetadata_IsCreated()
        {
            var metadata = new { user_id = "user-1", user_login = "user-1", orgId = "org-1" };
            var (status, body) = await _service.Send(HttpMethod.Post, "nisysmgmt/v1/jobs", new { tgt = new[] { "no-such-system" }, fun = new[] { "test.ping" }, metadata });

            Assert.Equal(HttpStatusCode.Created, status);
            Assert.Equal("org-1", (string)body["metadata"]["orgId"]);
        }

        [Fact]
        public async Task QueuedJobWithANullHiddenFlag_IsCreated()
        {
            // A dictionary serialises the keys queued and _hidden exactly as written, with _hidden
            // explicitly null.
            var metadata = new Dictionary<string, object> { ["queued"] = true, ["_hidden"] = null };
            var (status, _) = await _service.Send(HttpMethod.Post, "nisysmgmt/v1/jobs", new { tgt = new[] { "no-such-system" }, fun = new[] { "test.ping" }, metadata });

            Assert.Equal(HttpStatusCode.Created, status);
        }

        [Fact]
        public async Task JobWithoutTargets_IsABadRequest()
        {
            var (status, body) = await _service.Send(HttpMethod.Post, "nisysmgmt/v1/jobs", new { tgt = Array.Empty<string>(), fun = new[] { "test.ping" } });

            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal("SystemsManagement.InvalidArgument", (string)body["error"]["name"]);
        }

        [Fact]
        public async Task UnknownApiKey_IsUnauthorized()
        {
            // No body is sent; the wrong key alone makes the request unauthorized.
            var (status, _) = await _service.Send(HttpMethod.Get, "nisysmgmt/v1/jobs", apiKey: "not-a-key");

            Assert.Equal(HttpStatusCode.Unauthorized, status);
        }
    }
}
