using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

// Each test class here starts the service through the environment, so the classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.RepositoryService.Tests
{
    public class Share6Tests : IClassFixture<RepositoryService>
    {
        private readonly RepositoryService _service;

        public Share6Tests(RepositoryService service)
        {
            _service = service;
        }

        [Fact]
        public async Task FeedIndex_IsServedUnderTheFeedsNameBeforeAndAfterARename()
        {
            var (_, created) = await _service.Send(_service.Request(HttpMethod.Post, "nirepo/v1/feeds", new { name = "Share Six", description = "Tools", platform = "WINDOWS" }));
            var feedJob = await _service.Finished((string)created["jobId"]);
            Assert.Equal("SUCCEEDED", (string)feedJob["status"]);
            var feedId = (string)feedJob["resourceId"];

            var (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/share-six/Packages"));
            Assert.Equal(HttpStatusCode.OK, status);

            var (_, renamed) = await _service.Send(_service.Request(HttpMethod.Put, $"nirepo/v1/feeds/{feedId}/metadata", new { name = "Share Seven", description = "Tools" }));
            Assert.Equal("SUCCEEDED", (string)(await _service.Finished((string)renamed["jobId"]))["status"]);

            (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/share-seven/Packages"));
            Assert.Equal(HttpStatusCode.OK, status);
            (status, _) = await _service.Send(_service.Request(HttpMethod.Get, "nirepo/v1/files/feeds/share-six/Packages"));
            Assert.Equal(HttpStatusCode.BadRequest, status);
        }
    }
}
