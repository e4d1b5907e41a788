/*
 * Drives a DomModel over small HTML pages and checks the document after each kind of edit.
 * TestDomModel fixes the page's URI at panels/Gauge.html, leaves the body alone and supplies four
 * static resources as plain relative paths; Page builds it, loads the markup with Initialize and
 * runs MakeSane before any edit. The tests call the head and panel update methods, some of them
 * twice, and assert that repeated calls replace rather than add, that resources are linked
 * relative to the page and removed again, and that a source panel's head gets its read-only
 * markers once.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using HtmlAgilityPack;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.WebServer;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The DOM model of a panel's page: the head's properties kept once, the panel's element and its generated style
    // rule written and rewritten in place, the static resources linked relative to the page and removed again, and the
    // source panel's read-only sections.
    public class DomModelTests
    {
        private sealed class TestDomModel : DomModel
        {
            /// <summary>
            /// The page sits one folder down, which is why the resource paths below come out
            /// prefixed with ../.
            /// </summary>
            public TestDomModel(HtmlFrontPanelLocation location)
                : base(location, new Uri("panels/Gauge.html", UriKind.Relative))
            {
            }

            /// <summary>
            /// Exposes the protected HtmlDocument so the tests can query the whole page with XPath.
            /// </summary>
            public HtmlDocument Document => HtmlDocument;

            protected override void UpdateBodyAttributes(HtmlNode body, HtmlNode webAppElement, QualifiedName absoluteName, HtmlFrontPanelLocation location)
            {
            }

            /// <summary>
            /// Returns each path unchanged; the ../ prefix the tests expect is added relative to
            /// the page's URI, not here.
            /// </summary>
            public override Uri GetRelativeUriForStaticResource(HtmlResource resource, HtmlFrontPanelLocation location) =>
                new Uri(resource.Path, UriKind.Relative);

            /// <summary>
            /// A deferred module script, a stylesheet with an upper-case extension, an icon and a
            /// text file; the test expects a script, two links and nothing for readme.txt, so the
            /// element kind follows the extension regardless of its case.
            /// </summary>
            public override IReadOnlyList<HtmlResource> GetStaticResources(HtmlFrontPanelLocation location) => new[]
            {
                new HtmlResource("scripts/app.js", "module", defer: true, noModule: false, shippedInRte: true),
                new HtmlResource("styles/app.CSS", null, false, false, false),
                new HtmlResource("favicon.ico", null, false, false, false),
                new HtmlResource("readme.txt", null, false, false, false),
            };
        }

        private static TestDomModel Page(HtmlFrontPanelLocation location, string html)
        {
            var page = new TestDomModel(location);
            page.Initialize(html);
            page.MakeSane();
            return page;
        }

        /// <summary>
        /// The width becomes an attribute on the element, while left goes into the generated style
        /// rule keyed by the control id.
        /// </summary>
        private static TypelessHtmlElement PanelElement(string controlId)
        {
            var element = new TypelessHtmlElement("niFrontPanel", "ni-front-panel", "panel");
            element.AddHtmlProperty("ni-control-id", controlId);
            element.AddHtmlProperty("width", new JsonPrimitive(300));
            element.AddCssStyleProperty("left", "10px");
            return element;
        }

        [Fact]
        public void ThePanelsElementAndStyleRuleAreWrittenOnceAndRewrittenInPlace()
        {
            // The page starts with one plain style element, so the test can tell the generated
            // style element apart from it.
            var page = Page(HtmlFrontPanelLocation.IdeEdit, "<html><head><style>p {}</style></head><body></body></html>");
            page.UpdateViewportAndCharset();
            // The second call must not add a second viewport or charset meta tag.
            page.UpdateViewportAndCharset();
            page.AddTitle("Old");
            // The second title replaces the first.
            page.AddTitle("Gauge");
            page.FindOrCreateAndUpdateFrontPanelSection(null);
            page.AddFrontPanelToTopLevel(PanelElement("7"));
            // A second panel replaces the first: one element and one rule remain, both for id 8.
            page.AddFrontPanelToTopLevel(PanelElement("8"));
            // The DeployedRun location becomes location BROWSER on the application element, and
            // the qualified name becomes vi-name on the virtual instrument element inside it.
            page.UpdateWebApplicationElement(new QualifiedName("Gauge.gcdl"), HtmlFrontPanelLocation.DeployedRun);

            var document = page.Document.DocumentNode;
            Assert.Single(document.SelectNodes("//head/meta[@name='viewport']"));
            Assert.Single(document.SelectNodes("//head/meta[@charset='utf-8']"));
            Assert.Equal("Gauge", document.SelectSingleNode("//head/title").InnerText);
            var panel = document.SelectNodes("//div[@class='ni-front-panel-wrapper']/ni-front-panel").Single();
            Assert.Equal("8", panel.GetAttributeValue("ni-control-id", null));
            Assert.Equal("300", panel.GetAttributeValue("width", null));
            var style = document.SelectNodes("//head/style[@" + DomModel.NIControlStylesAttribute + "]").Single();
            // The expected rule includes its newlines and tabs, so any change to the generated
            // formatting fails this check.
            Assert.Contains("[ni-control-id='8'] {\n\t\t\tleft: 10px;\n\t\t}", style.InnerHtml);
            Assert.DoesNotContain("'7'", style.InnerHtml);
            Assert.Equal("BROWSER", document.SelectSingleNode("//body/ralnelor-application").GetAttributeValue("location", null));
            Assert.Equal("Gauge.gcdl", document.SelectSingleNode("//ralnelor-application/ni-virtual-instrument").GetAttributeValue("vi-name", null));
        }

        [Fact]
        public void StaticResourcesAreLinkedRelativeToThePageBeforeItsStylesAndRemovedAgain()
        {
            var page = Page(HtmlFrontPanelLocation.IdeRun, "<html><head><style>p {}</style></head><body></body></html>");
            page.AddStaticResources(HtmlFrontPanelLocation.IdeRun);

            var head = page.HeadNode;
            var elements = head.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element).ToList();
            // The text file adds no element, so four resources yield two scripts and two links,
            // all placed before the existing style.
            Assert.Equal(new[] { "script", "script", "link", "link", "style" }, elements.Select(e => e.Name));
            // The first script is not among GetStaticResources' entries; the base model adds it
            // ahead of them.
            Assert.Equal("browsersupport://engine/v1.js", elements[0].GetAttributeValue("src", null));
            Assert.Equal("module", elements[0].GetAttributeValue("type", null));
            Assert.Equal("../scripts/app.js", elements[1].GetAttributeValue("src", null));
            // The resource's defer flag becomes a bare defer attribute.
            Assert.True(elements[1].Attributes.Contains("defer"));
            Assert.Equal(new[] { "../styles/app.CSS", "stylesheet" }, new[] { elements[2].GetAttributeValue("href", null), elements[2].GetAttributeValue("rel", null) });
            Assert.Equal(new[] { "../favicon.ico", "icon" }, new[] { elements[3].GetAttributeValue("href", null), elements[3].GetAttributeValue("rel", null) });

            // Clearing removes every added element, the engine script included, and keeps the
            // page's own style.
            page.ClearStaticResources();
            Assert.Equal(new[] { "style" }, head.ChildNodes.Where(n => n.NodeType == HtmlNodeType.Element).Select(e => e.Name));
        }

        [Fact]
        public void ASourcePanelsHeadIsMarkedReadOnlyOnceAndItsStyleTagHoldsNoGeneratedRules()
        {
            // The page already holds an ni-front-panel element, and the id is written onto that
            // element rather than onto a new one.
            var page = Page(HtmlFrontPanelLocation.SourcePanel, "<html><head></head><body><ni-front-panel></ni-front-panel></body></html>");
            page.UpdateViewportAndCharset();
            page.AddTitle("Gauge");
            page.UpdateViewportAndCharset();
            // Repeating both calls must not add a second pair of read-only comments.
            page.AddTitle("Gauge");
            page.AddFrontPanelToTopLevel(PanelElement("7"));

            var comments = page.HeadNode.ChildNodes.OfType<HtmlCommentNode>().Select(c => c.Comment).ToList();
            // Contains is case-sensitive, so the capitalised start marker checked next doesn't
            // also match the end marker's lower-case text.
            Assert.Single(comments, c => c.Contains("End read only section"));
            Assert.Single(comments, c => c.Contains("Read only section"));
            var style = page.HeadNode.SelectSingleNode("style");
            // A source panel's style tag holds only a notice, so the panel's left property never
            // appears in it.
            Assert.Contains("Edits to the content of this style tag will not be persisted", style.InnerHtml);
            Assert.DoesNotContain("left", style.InnerHtml);
            Assert.Equal("7", page.Document.DocumentNode.SelectSingleNode("//ni-front-panel").GetAttributeValue("ni-control-id", null));
        }
    }
}
