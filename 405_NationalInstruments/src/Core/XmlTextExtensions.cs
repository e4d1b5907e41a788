using System.IO;
using System.Xml;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): the XML readers and writers over text that the settings kept as XML strings
    // (the recent projects) are read and written with.

    /// <summary>Creates XML readers and writers over text.</summary>
    public static class XmlTextExtensions
    {
        /// <summary>Creates an XML writer of fragments (no XML declaration) over a text writer.</summary>
        public static XmlWriter CreateFragmentWriter(this TextWriter writer)
        {
            return XmlWriter.Create(writer, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment, OmitXmlDeclaration = true });
        }

        /// <summary>Creates an XML reader of fragments over a text reader, skipping whitespace and comments; the reader
        /// closes the text reader.</summary>
        public static XmlReader CreateReader(this TextReader reader)
        {
            return XmlReader.Create(reader, new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, IgnoreWhitespace = true, IgnoreComments = true, CloseInput = true });
        }
    }
}
