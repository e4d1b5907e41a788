/*
 * Loads a manifest of page resources from the test assembly and checks which entries each front
 * panel location gets, in the manifest's order, along with the script type and defer attributes.
 */
using System.Linq;
using System.Reflection;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The resources a panel's page loads, as its manifest lists them: by location (the run and edit pages by default),
    // by execution engine, and never those only for the script tests.
    public class HtmlPageResourcesTests
    {
        private sealed class TestPageResources : HtmlPageResources
        {
            public TestPageResources()
            {
                // Initialize loads the manifest, and it must run before ForConfiguration is
                // called.
                Initialize();
            }

            protected override Assembly ResourceAssembly => typeof(HtmlPageResourcesTests).Assembly;

            protected override string ResourcesFileName => "PageResources.json";

            /// <summary>
            /// The minified manifest is the same file as the normal one.
            /// </summary>
            protected override string MinifiedResourcesFileName => "PageResources.json";

            protected override string DefaultExecutionEngineName => "Native";
        }

        [Fact]
        public void APagesResourcesAreThoseOfItsLocationAndEngineInTheManifestsOrder()
        {
            var resources = new TestPageResources();

            var edit = resources.ForConfiguration(HtmlFrontPanelLocation.IdeEdit);
            Assert.Equal(new[] { "all.js", "native.js" }, edit.Select(r => r.Path));
            Assert.Equal("module", edit[0].TypeAttributeValue);
            Assert.True(edit[0].DeferAttributeValue);
            Assert.Null(edit[1].TypeAttributeValue);
            // The deployed run page gets the same list as the edit page.
            Assert.Equal(new[] { "all.js", "native.js" }, resources.ForConfiguration(HtmlFrontPanelLocation.DeployedRun).Select(r => r.Path));
            Assert.Equal(new[] { "source.css" }, resources.ForConfiguration(HtmlFrontPanelLocation.SourcePanel).Select(r => r.Path));
        }
    }
}
