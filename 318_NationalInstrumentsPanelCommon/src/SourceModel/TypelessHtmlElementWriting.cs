using System.Globalization;
using System.Json;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Writes a generated <see cref="TypelessHtmlElement"/> into a panel's HTML document: its element with its HTML
    /// attributes, and its CSS style properties as a rule of the page's generated style tag, selected by its
    /// ni-control-id. Written new (declared in no part) from its caller, <see cref="DomModel"/>.
    /// </summary>
    public static class TypelessHtmlElementWriting
    {
        /// <summary>
        /// Appends the element to <paramref name="parent"/>, indented by <paramref name="depth"/> tabs.
        /// </summary>
        /// <param name="element">The generated element.</param>
        /// <param name="parent">The node it is written into.</param>
        /// <param name="depth">Its indentation.</param>
        public static void GenerateHtml(this TypelessHtmlElement element, HtmlNode parent, int depth)
        {
            var document = parent.OwnerDocument;
            var node = document.CreateElement(element.HtmlElementName);
            parent.AppendChild(document.CreateTextNode(new string('\t', depth)));
            parent.AppendChild(node);
            parent.AppendChild(document.CreateTextNode("\n"));
            element.GenerateHtmlForExistingNode(node, depth);
        }

        /// <summary>
        /// Writes the element's HTML attributes onto a node of the document that stands for it.
        /// </summary>
        /// <param name="element">The generated element.</param>
        /// <param name="node">The node.</param>
        /// <param name="depth">Its indentation.</param>
        public static void GenerateHtmlForExistingNode(this TypelessHtmlElement element, HtmlNode node, int depth)
        {
            foreach (var property in element.HtmlProperties)
            {
                node.SetAttributeValue(property.Key, AttributeText(property.Value));
            }
        }

        /// <summary>
        /// Appends the element's CSS rule to a style node, indented by <paramref name="depth"/> tabs; nothing when the
        /// element has no CSS style properties.
        /// </summary>
        /// <param name="element">The generated element.</param>
        /// <param name="styleNode">The style node.</param>
        /// <param name="depth">Its indentation.</param>
        public static void GenerateCss(this TypelessHtmlElement element, HtmlNode styleNode, int depth)
        {
            if (element.CssStyleProperties.Count == 0)
            {
                return;
            }
            JsonValue controlId;
            var selector = element.HtmlProperties.TryGetValue("ni-control-id", out controlId)
                ? string.Format(CultureInfo.InvariantCulture, "[ni-control-id='{0}']", AttributeText(controlId))
                : element.HtmlElementName;
            var indent = new string('\t', depth);
            var css = new StringBuilder();
            css.Append(indent).Append(selector).Append(" {\n");
            foreach (var property in element.CssStyleProperties.OrderBy(p => p.Key, System.StringComparer.Ordinal))
            {
                css.Append(indent).Append('\t').Append(property.Key).Append(": ").Append(property.Value).Append(";\n");
            }
            css.Append(indent).Append("}\n");
            styleNode.AppendChild(styleNode.OwnerDocument.CreateTextNode(css.ToString()));
        }

        private static string AttributeText(JsonValue value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return value.JsonType == JsonType.String ? (string)value : value.ToString();
        }
    }
}
