using System.Text;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    // Written new (declared in no part): the data pane writes the type of each captured channel as a channel property
    // (DataElementStandardPropertyNames.PersistedValriTor), which the TDMS import reads back with ValriTorXmlParser.

    /// <summary>
    /// Writes a type in the XML form that <see cref="ValriTorXmlParser"/> reads.
    /// </summary>
    internal static class ValriTorHelpers
    {
        /// <summary>
        /// Writes a type as XML.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="host">The composition host the type is read back in (its parser resolves type definitions there).</param>
        /// <returns>The XML of the type.</returns>
        public static string SerializeType(ValriTor type, ICompositionHost host)
        {
            var xml = new StringBuilder();
            using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            using (var generator = new ValriTorXmlGeneratorWalker(writer, type.Factory))
            {
                type.AcceptVisitor(generator);
            }
            return xml.ToString();
        }
    }
}
