/*
 * Calls the provider's content lookup directly with relative URLs and reads each response
 * synchronously through Result.
 */
using System.Text;
using NationalInstruments.VI.WebServer;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The built-component content provider answers only under its build path and tells a malformed request apart.</summary>
    public class VIHttpBuiltComponentContentProviderTests
    {
        [Fact]
        public void OnlyBuildPathRequestsAreAnsweredAndOneWithoutAComponentGetsItsErrorTextAsAWholeFile()
        {
            var provider = new VIHttpBuiltComponentContentProvider();
            // A path under Resources rather than Build is not this provider's, so no content is
            // found.
            Assert.False(provider.GetContentAsync("HtmlVI/Resources/panel.js").Result.ContentFound);

            // A query string and a byte range are passed, yet the answer is a whole plain text
            // error and range requests are refused.
            var response = provider.GetContentAsync("HtmlVI/Build/panel.js?v=2", 0, 10).Result;
            Assert.True(response.ContentFound);
            Assert.False(response.AcceptsRangeRequests);
            Assert.Equal("text/plain", response.MimeType);
            Assert.Equal("Error - couldn't parse component name from url segment: panel.js", Encoding.UTF8.GetString(response.GetContent()));
        }
    }
}
