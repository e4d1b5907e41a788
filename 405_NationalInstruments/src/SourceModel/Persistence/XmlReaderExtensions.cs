using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Reads XML content that a serializer handles itself.
    /// </summary>
    public static class XmlReaderExtensions
    {
        /// <summary>
        /// Reads the element the reader stands on, with its content (the reader moves past it), as a document.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <returns>The document whose root is the element.</returns>
        public static XDocument LoadXDocumentAsReadOuterXml(this XmlReader reader)
        {
            reader.MoveToContent();
            return XDocument.Parse(reader.ReadOuterXml());
        }
    }
}
