/*
 * Checks that reading a saved system file through a stream reader bound to a composition host
 * moves the plug-in's older system model namespace to its current one. The file is built in memory
 * with that older namespace in two places, saved to a stream, and loaded back through the
 * host-aware reader. The host is composed from the plug-in assembly's loadable types plus the
 * CompositionHost type. The test then expects the namespace declaration and the expanded catalog
 * item name to both carry the current namespace.
 */
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// Opening a system file saved with the plug-in's older system model namespace: the host's namespace schemas bring
    /// it forward as the file is read.
    /// </summary>
    public class DaqFileUpgradeTests
    {
        [Fact]
        public void AFileSavedInThePlugInsOlderNamespaceIsReadInThePlugInsNamespace()
        {
            // The older namespace is used once as a declared parsable namespace and once inside
            // the braces of an expanded catalog item name, so both forms of the rename are
            // checked.
            const string OldNamespace = "http://www.ni.com/DAQmx.SystemDesigner/SystemModel";
            XNamespace platform = "http://www.ni.com/PlatformFramework";
            var file = new XElement(platform + "SourceFile",
                new XElement(platform + "SourceModelFeatureSet",
                    new XElement(platform + "ParsableNamespace", new XAttribute("Name", OldNamespace), new XAttribute("Version", "4.0.0d0"))),
                new XElement(platform + "Process", new XAttribute("CatalogItem", "{" + OldNamespace + "}GALTAVO6225_732F")));
            var stream = new MemoryStream();
            file.Save(stream);
            // Save leaves the position at the end of the stream, so without this rewind the reader
            // would see no content.
            stream.Position = 0;
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(DaqDeviceChannelTests.LoadableTypes(typeof(DAQmxSymbols).Assembly)),
                new TypeCatalog(typeof(CompositionHost))));

            XElement read;
            // The rename happens while reading, so the stream has to be loaded through this
            // host-bound reader; loading it directly would return the file unchanged.
            using (var reader = stream.CreateReader(host))
            {
                read = XElement.Load(reader);
            }

            // Single also checks that exactly one declaration remains after the upgrade.
            Assert.Equal(DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName,
                (string)read.Descendants(platform + "ParsableNamespace").Single().Attribute("Name"));
            Assert.Equal(GALTAVO6225_732FCatalogItem.Name.ToString(), (string)read.Element(platform + "Process").Attribute("CatalogItem"));
        }
    }
}
