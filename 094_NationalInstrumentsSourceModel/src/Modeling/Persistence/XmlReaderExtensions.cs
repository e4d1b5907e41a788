using System.Xml;

namespace NationalInstruments.SourceModel.Modeling.Persistence
{
    /// <summary>
    /// XmlReader extension methods
    /// </summary>
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Reads to the end of the element
        /// </summary>
        /// <param name="reader">The Xml reader</param>
        public static void SkipToEnd(this XmlReader reader)
        {
            // An empty element such as <a/> has no end tag, so reading past it would consume the
            // next sibling.
            if (!reader.IsEmptyElement)
            {
                reader.Read();
                // Skip moves past each whole child subtree, so nested end tags are never mistaken
                // for this element's end; the reader stops on the closing tag, not after it.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.Skip();
                }
            }
        }
    }
}
