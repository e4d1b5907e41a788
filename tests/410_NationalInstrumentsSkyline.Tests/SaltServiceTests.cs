using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.Salt.Example;
using NationalInstruments.Skyline.Salt.SaltMessages;
using NationalInstruments.Skyline.Salt.SaltObjects;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Skyline.Salt.Tests
{
    /// <summary>
    /// The salt service found and started by the example host as the service host does, answering over its HTTP API
    /// and over the message bus with what the salt master stand-in returns for the request.
    /// </summary>
    public class SaltServiceTests : IClassFixture<SaltWorld>, IDisposable
    {
        private readonly SaltWorld _world;
        private readonly SaltServiceHost _host;
        private readonly HttpClient _http = new HttpClient();

        public SaltServiceTests(SaltWorld world)
        {
            _world = world;
            _host = world.StartHost();
            _http.BaseAddress = new Uri(world.WebPrefix);
        }

        public void Dispose()
        {
            _http.Dispose();
            _host.Dispose();
        }

        [Fact]
        public void AJobCreatedOverTheBusRunsOnTheSaltMasterAndItsResultIsReadOverTheBus()
        {
            using (var bus = new MessageService("SaltTestClient"))
            {
                var created = bus.PublishSynchronousMessage(new SaltCreateJobRequest(new CreateJobRequestData
                {
                    UserName = "admin",
                    Target = new List<string> { SaltWorld.System },
                    Function = new List<string> { "test.echo" },
                    Arguments = new List<List<object>> { new List<object> { "over the bus" } },
                }), 10000).ToSaltCreateJobResponse();
                var jid = created.ResponseData.Jid;
                Assert.Equal(new[] { "test.echo" }, created.ResponseData.Function);

                Job job = null;
                for (var tries = 0; tries < 50 && job?.State != JobState.Succeeded; tries++, Thread.Sleep(200))
                {
                    job = bus.PublishSynchronousMessage(new SaltGetJobsRequest(new GetJobsRequestData { Jid = jid }), 10000)
                        .ToSaltGetJobsResponse().ResponseData.Jobs.Single();
                }

                Assert.Equal(JobState.Succeeded, job.State);
                // The bus form carries each function's return as JSON text.
                Assert.Equal(new[] { "\"over the bus\"" }, job.Result.ReturnData);
            }
        }

        [Fact]
        public void AJobCreatedOverHttpFailsWhereTheSystemLacksAFunction()
        {
            var body = new JObject { ["tgt"] = new JArray(SaltWorld.System), ["fun"] = new JArray("test.echo", "pkg.install"), ["arg"] = new JArray(new JArray("over HTTP"), new JArray()) };
            var created = _http.PostAsync("nisysmgmt/v1/jobs", new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);
            var jid = (string)JObject.Parse(created.Content.ReadAsStringAsync().Result)["jid"];

            JObject job = null;
            for (var tries = 0; tries < 50 && (string)job?["state"] != "FAILED"; tries++, Thread.Sleep(200))
            {
                job = (JObject)JArray.Parse(_http.GetStringAsync("nisysmgmt/v1/jobs?jid=" + jid).Result).Single();
            }

            Assert.Equal("FAILED", (string)job["state"]);
            Assert.Equal(new[] { true, false }, job["result"]["success"].ToObject<bool[]>());
            Assert.Equal("over HTTP", (string)job["result"]["return"][0]);
        }

        [Fact]
        public void AJobPostedAgainWithTheMetadataItsCreationReturnedIsRefusedAsInvalidMetadata()
        {
            var body = new JObject { ["tgt"] = new JArray(SaltWorld.System), ["fun"] = new JArray("test.echo"), ["arg"] = JArray.Parse("[[\"again\"]]") };
            var created = _http.PostAsync("nisysmgmt/v1/jobs", new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);

            body["metadata"] = JObject.Parse(created.Content.ReadAsStringAsync().Result)["metadata"];
            var again = _http.PostAsync("nisysmgmt/v1/jobs", new StringContent(body.ToString(), Encoding.UTF8, "application/json")).Result;

            Assert.Equal(HttpStatusCode.BadRequest, again.StatusCode);
            Assert.Contains("InvalidJobMetadata", again.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void TheApiAnswersOnlyTheVersionItHas()
        {
            var root = JObject.Parse(_http.GetStringAsync("nisysmgmt").Result);
            Assert.True((bool)root["v1"]["operations"]["createOrCancelJobs"]["available"]);
            Assert.False((bool)root["v1"]["operations"]["discoverSystems"]["available"]);

            Assert.Equal(HttpStatusCode.OK, _http.GetAsync("nisysmgmt/v1").Result.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, _http.GetAsync("nisysmgmt/v2").Result.StatusCode);
        }
    }
}
