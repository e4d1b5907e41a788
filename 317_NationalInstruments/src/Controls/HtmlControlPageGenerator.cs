using System;
using System.IO;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using System.Globalization;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class to create an html control page given a <see cref="HtmlControlPageDescriptor" />
    /// </summary>
    public class HtmlControlPageGenerator
    {
        private HtmlDocument _htmlDocument;

        #region Program API

        /// <summary>
        /// Create an HTML page reference string corresponding to the given resource type.
        /// </summary>
        /// <remarks>
        /// This is slightly different type of page reference than how we use other types of LocalWebApp html notation. The LocalWebApp
        /// way of doing things is to create a url with the appropriate segment corresponding to resource type for a given reference.
        /// 
        /// The method this function is providing is given a resource string use the string to determine what kind of reference this is.
        /// That information is used to determine what kind of referenece may baked into the actual HTML page that is loaded, such that
        /// onLoaded onReady callbacks are common place even if there may be a chance for that reference to be loaded at a later time.
        /// This is happening because we may expect to reference resources that were not originally known at the time the page was initially
        /// assembled and even though the byte[] content is dynamically assembled later time we still want the reference to the resource
        /// to act like its a long standing file. This is also losely following our rule that all resources need to exist in the same virtual
        /// location.
        /// </remarks>
        public static string CreatePageReference(string reference)
        {
            // Matched by suffix and case-sensitive, so "x.JS" or a URL with a query string throws.
            if (reference.EndsWith(".html"))
            {
                return "<link rel=\"import\" href=\"" + reference + "\" />";
            }
            if (reference.EndsWith(".js"))
            {
                return "<script defer src=\"" + reference + "\"></script>";
            }
            if (reference.EndsWith(".css"))
            {
                return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + reference + "\" />";
            }
            // Unknown extensions throw rather than being dropped silently from the page.
            throw new InvalidOperationException("Unknown page reference type: " + reference);
        }

        /// <summary>
        /// Create an HTML page from given parts.
        /// </summary>
        public static string CreateHostedControlPage(HtmlControlPageDescriptor parts)
        {
            var generator = new HtmlControlPageGenerator();
            return generator.BuildPage(parts);
        }

        #endregion

        #region HTML Build Methods

        /// <summary>
        /// Builds an HTML page from the given HTML page parts.
        /// </summary>
        private string BuildPage(HtmlControlPageDescriptor parts)
        {
            // OptionOutputOriginalCase keeps element and attribute names in the case they were
            // given.
            _htmlDocument = new HtmlDocument{OptionUseIdAttribute = true, OptionOutputOriginalCase = true };

            // Header magic
            _htmlDocument.DocumentNode.AppendChild(_htmlDocument.CreateTextNode("<!DOCTYPE html>\n"));

            var htmlNode = CreateHtmlNode();
            AddHeadNode(htmlNode, parts);
            AddBodyNode(htmlNode, parts);
            // The script goes after the body so the elements exist when it runs.
            AddScript(htmlNode, parts);

            using (var writer = new StringWriter(CultureInfo.InvariantCulture))
            {
                _htmlDocument.Save(writer);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Append a new line onto the <paramref name="node"/> provided.
        /// </summary>
        private void AddNewline(HtmlNode node)
        {
            node.AppendChild(_htmlDocument.CreateTextNode("\n"));
        }
        
        /// <summary>
        /// Append a child node onto the <paramref name="parent" /> provided.
        /// </summary>
        private void AppendNode(HtmlNode parent, HtmlNode childNode)
        {
            AddNewline(parent);
            parent.AppendChild(childNode);
        }

        private HtmlNode CreateHtmlNode()
        {
            HtmlNode htmlNode = _htmlDocument.CreateElement("html");
            _htmlDocument.DocumentNode.AppendChild(htmlNode);

            htmlNode.Attributes.Add("lang", "en");
            htmlNode.Attributes.Add("style", "height: 100%; margin: 0; padding: 0;");

            return htmlNode;
        }

        /// <summary>
        /// Renders the head element, which will be:
        /// <code>
        /// &lt;head&gt;
        ///  Page References
        /// &lt;/head&gt;
        /// </code>
        /// </summary>
        private HtmlNode AddHeadNode(HtmlNode htmlNode, HtmlControlPageDescriptor parts)
        {
            HtmlNode headNode = _htmlDocument.CreateElement("head");
            AppendNode(htmlNode, headNode);

            AddPageReferences(headNode, parts);

            return headNode;
        }

        private HtmlNode AddBodyNode(HtmlNode htmlNode, HtmlControlPageDescriptor parts)
        {
            HtmlNode bodyNode = _htmlDocument.CreateElement("body");
            bodyNode.Attributes.Add("style", "height: 100%; margin:0; padding:0;");
            AddNewline(bodyNode);
            AppendNode(htmlNode, bodyNode);

            AddElements(bodyNode, parts);
            return bodyNode;
        }

        private void AddPageReferences(HtmlNode headNode, HtmlControlPageDescriptor parts)
        {
            // An empty head still gets a newline so the closing tag starts on its own line.
            if (!parts.PageReferences.Any())
            {
                AddNewline(headNode);
                return;
            }

            AddNewline(headNode);
            foreach (var reference in parts.PageReferences)
            {
                // References are added as raw text, not parsed nodes, so they are written out
                // exactly as given.
                string referenceValue = "  " + CreatePageReference(reference) + "\n";
                var referenceNode = _htmlDocument.CreateTextNode(referenceValue);
                headNode.AppendChild(referenceNode);
            }
        }

        private void AddElements(HtmlNode bodyNode, HtmlControlPageDescriptor parts)
        {
            foreach (var element in parts.Elements)
            {
                HtmlNode elementNode = _htmlDocument.CreateElement(element.ElementType);

                AddElementAttributes(elementNode, element);

                // Style pairs are joined as "a: 1; b: 2" with no trailing semicolon.
                var elementStyle = CreateStyleString(element);
                if (!string.IsNullOrEmpty(elementStyle))
                {
                    elementNode.Attributes.Add("style", elementStyle);
                }

                bodyNode.AppendChild(_htmlDocument.CreateTextNode("  "));
                bodyNode.AppendChild(elementNode);
                AddNewline(bodyNode);
            }
        }

        private static string CreateStyleString(HtmlElementDescriptor element)
        {
            if (!element.StyleAttributes.Any())
            {
                return string.Empty;
            }

            var styleString = new StringBuilder();
            bool first = true;

            foreach (var styleAttribute in element.StyleAttributes)
            {
                if (!first)
                {
                    styleString.Append("; ");
                }

                styleString.Append(styleAttribute.Key + ": " + styleAttribute.Value);
                first = false;
            }

            return styleString.ToString();
        }

        private void AddElementAttributes(HtmlNode elementNode, HtmlElementDescriptor element)
        {
            var attributes = element.Attributes;

            // An id given here is added before Attributes, so an "id" entry there as well produces
            // a second id attribute.
            if (!string.IsNullOrEmpty(element.ElementId))
            {
                elementNode.Attributes.Add("id", element.ElementId);
            }

            foreach (var attribute in attributes)
            {
                elementNode.Attributes.Add(attribute.Key, attribute.Value);
            }
        }

        private void AddScript(HtmlNode htmlNode, HtmlControlPageDescriptor parts)
        {
            if (string.IsNullOrEmpty(parts.Script))
            {
                AddNewline(htmlNode);
                return;
            }

            HtmlNode scriptNode = _htmlDocument.CreateElement("script");
            AppendNode(htmlNode, scriptNode);
            // The script is added as raw text, so it is not escaped.
            scriptNode.AppendChild(_htmlDocument.CreateTextNode("\n" + parts.Script + "\n"));
            AddNewline(htmlNode);
        }
        #endregion
    }
}
