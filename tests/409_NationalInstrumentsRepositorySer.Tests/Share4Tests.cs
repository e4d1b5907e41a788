using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace NationalInstruments.RepositoryService.Tests
{
    public class Share4Tests : IClassFixture<RepositoryService>
    {
        private readonly RepositoryService _service;

        public Share4Tests(RepositoryService service)
        {
            _service = service;
        }

        [Fact]
        public async Task AFeedNameWithAForbiddenCharacter_IsRefusedWhateverTheNameField()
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
    }
}
