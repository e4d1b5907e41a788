/*
 * Builds an old-format source file in memory as XML and reads it back through the namespace schema
 * mutations. Read wraps the given elements in a block diagram and declares the data-comms
 * namespace at version 3.0.0f0, so every mutation from there to the current version applies. Close
 * and Wire make minimal node and wire elements.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// A file saved with an older data-comms namespace is brought forward by the schema's mutations as it is read: a TCP
    /// close node wired on its connection ID in and out is moved into a flat sequence whose tunnels carry the old wires;
    /// one wired on its input only is left where it is.
    /// </summary>
    public class TcpCloseMutationTests
    {
        /// <summary>
        /// Namespace of the framework's own elements: the source file, feature set, namespace
        /// declaration, block diagram and wires.
        /// </summary>
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";

        [Fact]
        public void AnOldFilesWiredTcpCloseIsMovedIntoAFlatSequence()
        {
            // Each joint names a node id and terminal; close 5 is wired on connection ID and
            // connection ID out, close 15 on its input only.
            var diagram = Read(
                Close("5"), Wire("8", "N(3:x) N(5:connection ID)"), Wire("9", "N(5:connection ID out) N(7:y)"),
                Close("15"), Wire("18", "N(13:x) N(15:connection ID)"));

            // Searched among all descendants because the moved node no longer sits directly under
            // the diagram.
            var moved = diagram.Descendants(XName.Get("TcpCloseConnection", DataCommsNamespaceSchema.ParsableNamespaceName)).First(e => (string)e.Attribute("Id") == "5");
            Assert.Equal("FlatSequence.Frame", moved.Parent.Name.LocalName);
            // One tunnel for each of the two wires that touched node 5.
            Assert.Equal(2, moved.Parent.Parent.Elements().Count(e => e.Name.LocalName == "FlatSequence.Tunnel"));
            // Wire 8 no longer names node 5 in its joints.
            Assert.DoesNotContain("(5:", (string)diagram.Elements().Single(e => (string)e.Attribute("Id") == "8").Attribute("Joints"));
            var unmoved = diagram.Elements().Single(e => (string)e.Attribute("Id") == "15");
            // Node 15 stays a direct child of the diagram under its old element name.
            Assert.Equal("TcpCloseConnection", unmoved.Name.LocalName);
        }

        private static XElement Close(string id) => new XElement(XName.Get("TcpCloseConnection", DataCommsNamespaceSchema.ParsableNamespaceName),
            new XAttribute("Id", id), new XAttribute("Bounds", "100 200 40 40"));

        private static XElement Wire(string id, string joints) => new XElement(XName.Get("Wire", PlatformFramework),
            new XAttribute("Id", id), new XAttribute("Joints", joints));

        private static XElement Read(params XElement[] diagramContent)
        {
            var file = new XElement(XName.Get("SourceFile", PlatformFramework),
                new XElement(XName.Get("SourceModelFeatureSet", PlatformFramework),
                    new XElement(XName.Get("ParsableNamespace", PlatformFramework),
                        new XAttribute("Name", DataCommsNamespaceSchema.ParsableNamespaceName), new XAttribute("Version", "3.0.0f0"))),
                new XElement(XName.Get("BlockDiagram", PlatformFramework), new XAttribute("Id", "1"), diagramContent));
            // Exporting the schema type lets the reader find the data-comms mutations.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DataCommsNamespaceSchema)));
            using (var stream = new MemoryStream())
            {
                file.Save(stream);
                // Rewind so the reader starts at the beginning of the saved file.
                stream.Position = 0;
                using (var reader = NamespaceSchemaMutations.CreateReader(stream, host))
                {
                    var read = XElement.Load(reader);
                    // The declared version must now equal the current one, showing the mutations
                    // ran all the way.
                    Assert.Equal(DataCommsNamespaceSchema.CurrentVersion.Parse(), ((string)read.Descendants(XName.Get("ParsableNamespace", PlatformFramework)).Single().Attribute("Version")).Parse());
                    return read.Element(XName.Get("BlockDiagram", PlatformFramework));
                }
            }
        }
    }
}
