/*
 * Each test wraps one element in a source file whose feature set declares a namespace at an older
 * version. Read saves that file to a stream and loads it back through
 * NamespaceSchemaMutations.CreateReader, with only the given schema in the catalog. The returned
 * tree is fully loaded before the reader and stream are disposed, so the assertions work on it
 * afterwards.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.ExternalCode.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.ExternalCode.Tests
{
    // A shared library saved by an older version is brought forward as it is read: its library path attribute becomes a
    // path element of the external code namespace, and the system model's bindings name the shared library type where
    // they named the old library type, also where that type is the only binding.
    public sealed class SharedLibraryUpgradeTests
    {
        private const string PlatformFramework = "http://www.ni.com/PlatformFramework";
        private static readonly XNamespace ExternalCode = ExternalCodeNamespaceSchema.ParsableNamespaceName;

        [Fact]
        public void AnOldLibraryPathBecomesAPathElementOfTheExternalCodeNamespace()
        {
            var read = Read(ExternalCodeNamespaceSchema.ParsableNamespaceName, "4.8.0d0", typeof(ExternalCodeNamespaceSchema),
                new XElement(ExternalCode + "SharedLibrary", new XAttribute("PathToLibrary", @"C:\libs\a.dll")));

            // For the sample path, the loaded tree must hold one p.PlatformAgnosticPathToLibrary
            // element containing one Path element; Path carries no text of its own and keeps its
            // components in pE children, the last of which is the file name a.dll.
            var path = read.Descendants("p.PlatformAgnosticPathToLibrary").Single().Elements().Single();
            Assert.Equal(ExternalCode + "Path", path.Name);
            Assert.Empty(path.Nodes().OfType<XText>());
            Assert.Equal("a.dll", path.Elements("pE").Last().Value);
        }

        [Fact]
        public void ABindingsListOfOnlyTheOldLibraryTypeNamesTheSharedLibraryType()
        {
            // The Bindings attribute here lists the old library type alone, so the rename must
            // also apply when no other entry surrounds it.
            var read = Read(SharedLibrarySystemModelNamespaceSchema.ParsableNamespaceName, "0.9.0f0", typeof(SharedLibrarySystemModelNamespaceSchema),
                new XElement(XName.Get("Library", PlatformFramework), new XAttribute("Bindings", "NationalInstruments.ExtCodeReference.SourceModel.DllLibrary")));

            Assert.Equal("NationalInstruments.MocCommon.ExternalCode.SourceModel.SharedLibrary",
                (string)read.Descendants(XName.Get("Library", PlatformFramework)).Single().Attribute("Bindings"));
        }

        private static XElement Read(string namespaceName, string version, System.Type schema, XElement content)
        {
            var file = new XElement(XName.Get("SourceFile", PlatformFramework),
                new XElement(XName.Get("SourceModelFeatureSet", PlatformFramework),
                    new XElement(XName.Get("ParsableNamespace", PlatformFramework), new XAttribute("Name", namespaceName), new XAttribute("Version", version))),
                content);
            // The catalog holds only the composition host type and the one schema under test, so
            // only that schema's mutations can run.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), schema));
            using (var stream = new MemoryStream())
            {
                file.Save(stream);
                stream.Position = 0;
                using (var reader = NamespaceSchemaMutations.CreateReader(stream, host))
                {
                    return XElement.Load(reader);
                }
            }
        }
    }
}
