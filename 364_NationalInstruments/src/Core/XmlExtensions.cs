using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates XML readers and writers with the settings the persisted files use; readers process no DTD and
    /// resolve no external resource.
    /// </summary>
    public static class XmlExtensions
    {
        /// <summary>
        /// Creates a reader of <paramref name="textReader"/>.
        /// </summary>
        public static XmlReader CreateReader(TextReader textReader)
        {
            return XmlReader.Create(textReader, ReaderSettings);
        }

        /// <summary>
        /// Loads the XML document of the file <paramref name="path"/>.
        /// </summary>
        public static XDocument LoadXDocument(this string path)
        {
            using (var reader = XmlReader.Create(path, ReaderSettings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Loads the root element of the XML file <paramref name="path"/> (the build queue's job list and the system
        /// designer's help map read theirs so), with the same reader settings.
        /// </summary>
        public static XElement LoadXElement(this string path)
        {
            using (var reader = XmlReader.Create(path, ReaderSettings))
            {
                return XElement.Load(reader);
            }
        }

        /// <summary>
        /// Creates an indented writer of a whole document into <paramref name="builder"/>.
        /// </summary>
        public static XmlWriter CreatePersistenceWriter(this StringBuilder builder)
        {
            return XmlWriter.Create(builder, new XmlWriterSettings { Indent = true });
        }

        /// <summary>
        /// Creates an indented writer of a whole document into <paramref name="writer"/> (the analysis graph writes its GraphML so).
        /// </summary>
        public static XmlWriter CreatePersistenceWriter(this TextWriter writer)
        {
            return XmlWriter.Create(writer, new XmlWriterSettings { Indent = true });
        }

        /// <summary>
        /// Creates a writer of an XML fragment (no declaration, several top elements allowed) into <paramref name="builder"/>.
        /// </summary>
        public static XmlWriter CreateFragmentWriter(StringBuilder builder)
        {
            return XmlWriter.Create(builder, new XmlWriterSettings { ConformanceLevel = ConformanceLevel.Fragment, OmitXmlDeclaration = true });
        }

        private static XmlReaderSettings ReaderSettings => new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
    }
}
