/*
 * Brings an old builders' system model file forward as it is read. An XML source file is built in
 * memory that declares the builders' parsable namespace at an old version and has one envoy
 * attribute with single-colon mapping names. The file is saved to a stream, rewound, and read
 * through the namespace schema mutation reader. The test then checks that the attribute comes back
 * with "::" on both sides of the mapping.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Tests.Builders
{
    /// <summary>
    /// A file saved with an older builders' system model namespace is brought forward as it is read: the names of a
    /// component's resource mappings, joined by single colons then, are joined by "::".
    /// </summary>
    public class ResourceMappingUpgradeTests
    {
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";

        [Fact]
        public void AnOldFilesResourceMappingsAreJoinedByDoubleColons()
        {
            var mappings = XName.Get("Component.ResourceMappings", BuildersSystemModelNamespaceSchema.ParsableNamespaceName);
            var file = new XElement(XName.Get("SourceFile", PlatformFramework),
                new XElement(XName.Get("SourceModelFeatureSet", PlatformFramework),
                    new XElement(XName.Get("ParsableNamespace", PlatformFramework),
                        new XAttribute("Name", BuildersSystemModelNamespaceSchema.ParsableNamespaceName), new XAttribute("Version", "4.4.0f0"))),
                new XElement(XName.Get("Envoy", PlatformFramework), new XAttribute(mappings, "Library:Helper.gvi = Target:Helper.gvi")));
            // The host holds only the composition host type and the builders' schema, so the
            // schema's mutations are the only ones the reader can apply.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(BuildersSystemModelNamespaceSchema)));
            using (var stream = new MemoryStream())
            {
                file.Save(stream);
                // Save leaves the stream at its end, so the position must go back to zero or the
                // reader would find no XML to read.
                stream.Position = 0;
                using (var reader = NamespaceSchemaMutations.CreateReader(stream, host))
                {
                    var read = XElement.Load(reader);
                    // Single also checks that the mutation left exactly one mappings attribute.
                    Assert.Equal("Library::Helper.gvi = Target::Helper.gvi", (string)read.Descendants().Attributes(mappings).Single());
                }
            }
        }
    }
}
