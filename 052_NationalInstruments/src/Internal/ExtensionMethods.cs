using System.Xml.Linq;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator;
using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Extension helpers for LINQ to XML nodes.
    /// </summary>
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Returns the Content of the XML Node as a string. Avoid ToString() since this is specialized
        /// to types of XObject
        /// </summary>
        /// <param name="node">The XML Node</param>
        /// <returns>The Content of the XML as a string</returns>
        public static string GetContentString(this XObject node)
        {
            // XCData derives from XText, so text and CDATA share one cast. An element gives the
            // joined text of all its descendants, without markup.
            switch (node.NodeType)
            {
                case System.Xml.XmlNodeType.Attribute:
                    return ((XAttribute)node).Value;
                case System.Xml.XmlNodeType.Text:
                case System.Xml.XmlNodeType.CDATA:
                    return ((XText)node).Value;
                case System.Xml.XmlNodeType.Comment:
                    return ((XComment)node).Value;
                case System.Xml.XmlNodeType.Element:
                    return ((XElement)node).Value;
                default:
                    // Other node types, such as processing instructions, come back as their
                    // markup.
                    return node.ToString();
            }
        }

        public static IEnumerable<XObject> XPathEvaluate2(this XNode node, string xPathExpression)
        {
            XPathExpression xpath = new CodePlex.XPathParser.XPathParser<XPathExpression>().Parse(xPathExpression, new XPathEvaluator());
            if (xpath != null)
            {
                XPathResult result = xpath.Evaluate(node);
                return result.NodeSet;
            }
            // If parsing yields null, this returns null rather than an empty sequence, so callers
            // must check for null.
            return null;
        }
    }
}
