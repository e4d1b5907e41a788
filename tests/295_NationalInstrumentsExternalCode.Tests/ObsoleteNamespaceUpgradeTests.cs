/*
 * Builds in memory a source file that declares the obsolete namespace at an older version. The
 * file is saved to a stream and loaded back through NamespaceSchemaMutations.CreateReader, with
 * both schemas in the composition catalog. The assertions then inspect the loaded tree rather than
 * the stream: element and attribute names, the mutated values and the declared namespace versions.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // A file saved with the old external code interface namespace is brought forward as it is read: the obsolete schema's
    // element mutations run, its namespace rename moves the elements and attributes into the external code namespace,
    // and that namespace is then declared and brought up to its own schema's version.
    public sealed class ObsoleteNamespaceUpgradeTests
    {
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";
        private static readonly XNamespace Old = ObsoleteExternalCodeNamespaceSchema.ParsableNamespaceName;
        private static readonly XNamespace New = ExternalCodeNamespaceSchema.ParsableNamespaceName;

        [Fact]
        public void AnOldFilesElementsAndAttributesMoveIntoTheExternalCodeNamespace()
        {
            var file = new XElement(XName.Get("SourceFile", PlatformFramework),
                new XElement(XName.Get("SourceModelFeatureSet", PlatformFramework),
                    new XElement(XName.Get("ParsableNamespace", PlatformFramework), new XAttribute("Name", Old.NamespaceName), new XAttribute("Version", "3.0.0f0"))),
                new XElement(XName.Get("BlockDiagram", PlatformFramework),
                    new XAttribute(XNamespace.Xmlns + "e", Old.NamespaceName),
                    new XElement(Old + "SharedLibraryParameter", new XAttribute("IsReturnParameter", "True"), new XAttribute("Name", "")),
                    new XElement(Old + "DllEntryPointSignatureCache"),
                    new XElement(XName.Get("Wire", PlatformFramework), new XAttribute(Old + "Tag", "7"))));
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ObsoleteExternalCodeNamespaceSchema), typeof(ExternalCodeNamespaceSchema)));
            XElement read;
            using (var stream = new MemoryStream())
            {
                file.Save(stream);
                // Rewinds so the reader starts at the beginning of the document rather than at the
                // end where the save left it.
                stream.Position = 0;
                using (var reader = NamespaceSchemaMutations.CreateReader(stream, host))
                {
                    read = XElement.Load(reader);
                }
            }

            var diagram = read.Element(XName.Get("BlockDiagram", PlatformFramework));
            Assert.Equal("return", (string)diagram.Element(New + "SharedLibraryParameter").Attribute("Name"));
            Assert.NotNull(diagram.Element(New + "SharedLibraryEntryPointSignatureCache"));
            Assert.Equal("7", (string)diagram.Element(XName.Get("Wire", PlatformFramework)).Attribute(New + "Tag"));
            // No element in the loaded tree may keep the old namespace, either in its own name or
            // in any of its attributes.
            Assert.Empty(read.DescendantsAndSelf().Where(e => e.Name.Namespace == Old || e.Attributes().Any(a => a.Name.Namespace == Old)));
            // ToDictionary throws on a repeated name, so each namespace must be declared exactly
            // once; the version strings are parsed before they are compared.
            var declared = read.Descendants(XName.Get("ParsableNamespace", PlatformFramework)).ToDictionary(e => (string)e.Attribute("Name"), e => ((string)e.Attribute("Version")).Parse());
            Assert.Equal(new ObsoleteExternalCodeNamespaceSchema().Version, declared[Old.NamespaceName]);
            Assert.Equal(new ExternalCodeNamespaceSchema().Version, declared[New.NamespaceName]);
        }
    }
}
