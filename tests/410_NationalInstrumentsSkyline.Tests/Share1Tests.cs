using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using NationalInstruments.Skyline.Salt.Core.Reports;
using NationalInstruments.Skyline.Salt.Example;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.Skyline.Salt.Tests
{
    /// <summary>
    /// Requests whose metadata or properties reuse a name the service sets itself.
    /// </summary>
    public class Share1Tests : IClassFixture<SaltWorld>, IDisposable
    {
        private readonly SaltServiceHost _host;
        private readonly HttpClient _http = new HttpClient();

        public Share1Tests(SaltWorld world)
        {
            _host = world.StartHost();
            _http.BaseAddress = new Uri(world.WebPrefix);
        }

        public void Dispose()
        {
            _http.Dispose();
            _host.Dispose();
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
        public void AHardwareReportRowKeepsItsColumnsWhereASystemHasAPropertyOfAColumnsName()
        {
            var system = new MinionEntry
            {
                Id = SaltWorld.System,
                Alias = "bench",
                Properties = new MinionProperties { Data = new Dictionary<string, string> { ["Alias"] = "rack 3", ["Owner"] = "lab" } },
            };

            var row = SystemReportHelper.ConvertMinionEntryToHardwareReportEntry(system);

            Assert.Equal("bench", row["Alias"]);
            Assert.Equal("lab", row["Owner"]);
        }
    }
}
