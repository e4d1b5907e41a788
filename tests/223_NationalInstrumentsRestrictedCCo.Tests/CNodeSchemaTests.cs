/*
 * Writes a minimal saved file in memory with the C node's namespace at a chosen version. It reads
 * the file back through a reader built with a host holding CNodeNamespaceSchema, then checks which
 * of the node's attributes survive. The namespace version in the file decides whether the schema
 * removes the obsolete attributes.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>A saved C node read through the host's namespace schemas: the C node's schema drops its obsolete attributes.</summary>
    public class CNodeSchemaTests
    {
        /// <summary>
        /// The node carries InstanceId and Id, and its library child carries SavedDll and Id, so a
        /// test can tell which attributes are dropped and which are kept.
        /// </summary>
        private static XElement Read(string fileVersion)
        {
            string ns = CNodeNamespaceSchema.ParsableNamespaceName;
            string file = "<SourceFile xmlns=\"http://www.ni.com/PlatformFramework\"><SourceModelFeatureSet>"
                + "<ParsableNamespace Name=\"" + ns + "\" Version=\"" + fileVersion + "\" /></SourceModelFeatureSet>"
                + "<CCodeNode xmlns=\"" + ns + "\" InstanceId=\"7\" Id=\"1\"><CCodeNodeDll SavedDll=\"a.dll\" Id=\"2\" /></CCodeNode></SourceFile>";
            // The host holds only the composition host type and the C node's schema, so this
            // schema is the only one that can change the C node's elements.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(CNodeNamespaceSchema)));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(file)))
            using (var reader = stream.CreateReader(host))
            {
                // The element is loaded through the host-aware reader, so any schema changes are
                // already applied in the returned tree.
                return XElement.Load(reader);
            }
        }

        [Fact]
        public void AFileOlderThanTheMutationsLosesTheNodesObsoleteAttributesOnly()
        {
            XNamespace ns = CNodeNamespaceSchema.ParsableNamespaceName;
            // At version 3.0.0f0 both obsolete attributes are removed, while the Id attributes on
            // the node and its child remain.
            var root = Read("3.0.0f0");
            var node = root.Element(ns + "CCodeNode");
            Assert.Null(node.Attribute("InstanceId"));
            Assert.Null(node.Element(ns + "CCodeNodeDll").Attribute("SavedDll"));
            Assert.Equal("1", (string)node.Attribute("Id"));
            Assert.Equal("2", (string)node.Element(ns + "CCodeNodeDll").Attribute("Id"));
        }

        [Fact]
        public void AFileNewerThanTheMutationsKeepsItsAttributes()
        {
            XNamespace ns = CNodeNamespaceSchema.ParsableNamespaceName;
            // At version 4.2.0f0 the reader leaves the attributes as saved.
            var node = Read("4.2.0f0").Element(ns + "CCodeNode");
            Assert.Equal("7", (string)node.Attribute("InstanceId"));
            Assert.Equal("a.dll", (string)node.Element(ns + "CCodeNodeDll").Attribute("SavedDll"));
        }
    }
}
