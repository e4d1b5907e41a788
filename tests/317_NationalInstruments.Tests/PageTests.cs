/*
 * Checks the generated page for a hosted control, the refusal of an unknown page reference, the
 * lookup of browser support scripts, and the embedded-app store of dynamic content. The page test
 * adds one stylesheet and one element with two style attributes. It then checks the script tags,
 * the stylesheet link, the element's markup, and that the element comes after the head. The last
 * test registers one-time content and reads its UTF-8 bytes back once by URI, after which the
 * content is gone.
 */
using System;
using System.Text;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.Controls;
using Xunit;

namespace NationalInstruments.NorteTix.Tests
{
    /// <summary>
    /// The pages a hybrid control is shown in: the generated page with the bridge's support scripts and the
    /// control's element, and the dynamic content the embedded-app scheme serves.
    /// </summary>
    public class PageTests
    {
        [Fact]
        public void AHostedControlPageLoadsTheBridgeScriptsAndHoldsTheControlsElement()
        {
            var page = new HtmlControlPageDescriptor();
            page.PageReferences.Add("controls/tree.css");
            // The first argument becomes the tag name and the second the element's id attribute.
            var element = new HtmlElementDescriptor("ni-tree", "rootElement");
            // Style attributes are joined in the order added: width 100% then height 50px gives
            // "width: 100%; height: 50px".
            element.StyleAttributes.Add(new System.Collections.Generic.KeyValuePair<string, string>("width", "100%"));
            element.StyleAttributes.Add(new System.Collections.Generic.KeyValuePair<string, string>("height", "50px"));
            page.Elements.Add(element);

            var html = HtmlControlPageGenerator.CreateHostedControlPage(page);

            Assert.StartsWith("<!DOCTYPE html>", html);
            Assert.Contains("<script defer src=\"browsersupport://engine/v1.js\"></script>", html);
            Assert.Contains("<script defer src=\"browsersupport://bridge/htmlBridgeSupport.js\"></script>", html);
            Assert.Contains("<link rel=\"stylesheet\" type=\"text/css\" href=\"controls/tree.css\" />", html);
            Assert.Contains("<ni-tree id=\"rootElement\" style=\"width: 100%; height: 50px\"></ni-tree>", html);
            // The element's markup starts after the closing head tag.
            Assert.True(html.IndexOf("</head>", StringComparison.Ordinal) < html.IndexOf("<ni-tree", StringComparison.Ordinal));
        }

        [Fact]
        public void APageReferenceOfAnUnknownKindIsRefused()
        {
            // A .json file is a kind of reference the generator does not accept, so it throws
            // instead of writing a tag.
            Assert.Throws<InvalidOperationException>(() => HtmlControlPageGenerator.CreatePageReference("data.json"));
        }

        [Fact]
        public void TheSupportScriptsAreServedByPathWhateverTheQueryOrFragment()
        {
            // The query "?v=2" and fragment "#top" are ignored, so the bridge script is found by
            // its path alone; both streams are disposed by the using blocks.
            using (var engine = BrowserSupportSchemeHandlerFactory.GetBrowserEngineJavaScript("v1.js"))
            using (var bridge = BrowserSupportSchemeHandlerFactory.GetBrowserSupportJavaScript("bridge/htmlBridgeSupport.js?v=2#top"))
            using (var reader = new System.IO.StreamReader(bridge))
            {
                Assert.NotNull(engine);
                Assert.Contains("DocumentReady", reader.ReadToEnd());
            }
            // An engine script name that is not served gives null rather than an exception.
            Assert.Null(BrowserSupportSchemeHandlerFactory.GetBrowserEngineJavaScript("v2.js"));
        }

        [Fact]
        public void DynamicContentIsServedUnderItsOwnUriUntilUnregistered()
        {
            // The last argument registers the content as one-time, and the string is stored as
            // UTF-8 bytes, so "é" becomes two bytes.
            var uri = EmbeddedAppContentSource.RegisterDynamicContent("<p>hé</p>", "HybridResources-test", ".html", true);

            Assert.Equal("embeddedapp", uri.Scheme);
            // The host is the given name in lower case.
            Assert.Equal("hybridresources-test", uri.Host);
            Assert.EndsWith(".html", uri.AbsolutePath);
            // This lookup returns the bytes and also drops the one-time content, which is why the
            // unregister on the next lines returns false.
            Assert.Equal(Encoding.UTF8.GetBytes("<p>hé</p>"), EmbeddedAppContentSource.FindDynamicContent(uri.ToString()));

            // One-time content is dropped by its first lookup.
            Assert.False(EmbeddedAppContentSource.UnregisterDynamicContent(uri));
            // The content stays gone, so a further lookup gives null.
            Assert.Null(EmbeddedAppContentSource.FindDynamicContent(uri.ToString()));
        }
    }
}
