/*
 * Writes a script file into the static resource directory, then asks the provider for it through
 * two URL forms and for a missing file. Cleanup runs in finally whether or not the asserts pass.
 */
using System.IO;
using System.Text;
using NationalInstruments.VI.WebServer;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The web VI content provider serves the panels' static resources from the resource folder.</summary>
    public class VIHttpContentProviderTests
    {
        [Fact]
        public void StaticResourcesAreServedUnderTheResourcesPathAndTheDeployedFolderAndAMissingOneIsNotFound()
        {
            var folder = Path.Combine(VIWebServerUrlHelpers.StaticResourceDirectory, "js");
            // Remembered so that cleanup deletes the resource directory only when this test
            // created it.
            bool folderExisted = Directory.Exists(VIWebServerUrlHelpers.StaticResourceDirectory);
            var file = Path.Combine(Directory.CreateDirectory(folder).FullName, "panel test.js");
            File.WriteAllText(file, "var x = 1;");
            try
            {
                var provider = new VIHttpContentProvider();
                // The space in the file name is percent-encoded in the URL and must be decoded to
                // find the file.
                var resource = provider.GetContentAsync("HtmlVI/Resources/js/panel%20test.js").Result;
                Assert.True(resource.ContentFound);
                Assert.Equal("var x = 1;", Encoding.UTF8.GetString(resource.GetContent()));

                // The deployed path carries a query string, which must not change which file is
                // served.
                var deployed = provider.GetContentAsync("HtmlVI/App/ni-webvi-resource-v0/js/panel%20test.js?v=2").Result;
                Assert.True(deployed.ContentFound);
                Assert.Equal("var x = 1;", Encoding.UTF8.GetString(deployed.GetContent()));

                // missing.js was never written, so it is not found.
                Assert.False(provider.GetContentAsync("HtmlVI/ni-webvi-resource-v0/js/missing.js").Result.ContentFound);
            }
            finally
            {
                File.Delete(file);
                if (!folderExisted)
                {
                    Directory.Delete(VIWebServerUrlHelpers.StaticResourceDirectory, true);
                }
            }
        }
    }
}
