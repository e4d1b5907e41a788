/*
 * Builds an in-memory project that declares the MXI parsable namespace at version 4.0.0d0 and
 * saves it to a stream. The stream is read back through a reader created from a host holding the
 * MXI assembly's loadable types, and the content names are checked afterwards. The test therefore
 * requires the upgrade to happen during that read and not in any later step.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.Mxi.Tests
{
    /// <summary>
    /// Opening a project saved by an older MXI plug-in: the MXI schema's upgrade steps bring its connector names forward.
    /// </summary>
    public class MxiFileUpgradeTests
    {
        [Fact]
        public void AnOlderProjectsSystemDesignerAndLocalizedMxiConnectorNamesAreReadAsTheInvariantMxiNames()
        {
            XNamespace platform = "http://www.ni.com/PlatformFramework";
            // The bracketed connector-type prefix that a port's content name carries.
            string mxi = "[{" + MxiSystemModelNamespaceSchema.ParsableNamespaceName + "}CopperG1X4Def]";
            var file = new XElement(platform + "SourceFile",
                new XElement(platform + "SourceModelFeatureSet",
                    new XElement(platform + "ParsableNamespace", new XAttribute("Name", MxiSystemModelNamespaceSchema.ParsableNamespaceName), new XAttribute("Version", "4.0.0d0"))),
                new XElement(platform + "Project",
                    new XElement(platform + "ContentReference", new XAttribute("ContentName", mxi + "Port 2 (Nachgelagert)")),
                    new XElement(platform + "ContentReference", new XAttribute("ContentName", "ExternalPort_MxieConnector"))));
            var stream = new MemoryStream();
            file.Save(stream);
            // The stream must be rewound after Save, or the reader would start at its end.
            stream.Position = 0;
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(MxiBankTests.LoadableTypes(typeof(MxiSystemModelNamespaceSchema).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));

            XElement read;
            using (var reader = stream.CreateReader(host))
            {
                read = XElement.Load(reader);
            }

            var names = read.Descendants(platform + "ContentReference").Select(element => (string)element.Attribute("ContentName")).ToArray();
            // The names are compared in document order, and the prefixed name must keep its prefix
            // unchanged.
            Assert.Equal(new[] { mxi + "Port 2 (Downstream)", "ExternalPort_CopperG1X4Def" }, names);
        }
    }
}
