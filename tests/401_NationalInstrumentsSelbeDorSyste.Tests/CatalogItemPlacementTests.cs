using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SelbeDor.SystemDesigner.Tests
{
    /// <summary>
    /// Plug-ins' catalog items exported to the system designer's catalog and placed on a system diagram: the SelbeDor plug-in's
    /// USB DMM (its kind, the soft front panel it opens in, a USB port), the DAQmx plug-in's PCIe multifunction device (its kind,
    /// its analog input channels) and the function generator plug-in's PXIe module (its kind, the reset and self-test modes it
    /// declares), each built by its own catalog item and saved with the diagram.
    /// </summary>
    public class CatalogItemPlacementTests
    {
        [Fact]
        public void TheUsbDmmIsBuiltFromThePluginsCatalogItemAndSavedWithTheSystemDiagram()
        {
            var file = SystemDiagramHost.CreateSystemDiagram();
            var facade = SystemDiagramHost.Facade(file);
            IProcess dmm, daq, fgen;
            using (var transaction = facade.TransactionManager.BeginTransaction("Place", TransactionPurpose.User))
            {
                dmm = facade.Instantiate(GALTAVO4065CatalogItem.Name);
                daq = facade.Instantiate(DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6320_7425C4C4CatalogItem.Name);
                fgen = facade.Instantiate(JalmeTec5442CatalogItem.Name);
                transaction.Commit();
            }

            Assert.Single(new[] { dmm }.OfKind<DmmUSBDeviceKind>());
            Assert.Equal(new[] { "NationalInstruments.InstrumentFramework.Dmm" },
                dmm.GetValue(SoftFrontPanelSymbols.SupportedSoftFrontPanels).ToArray());
            Assert.Single(dmm.SelfAndDescendantContent.OfType<IPort>());
            // The DAQmx plug-in's multifunction device: its kind and the channels its catalog item lists.
            Assert.Single(new[] { daq }.OfKind<DAQmx.SystemDesigner.Plugin.SystemModel.XSeriesPCIeModuleKind>());
            Assert.Equal(16, daq.GetValue(DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.AIChannels).Count);
            // The function generator: one kind of its own (the plug-in builds one copy of its kinds), and the modes the
            // system diagram's reset and self-test commands read.
            Assert.Single(new[] { fgen }.OfKind<FgenPxiModuleDAQmxKind>());
            Assert.Equal(SupportedDeviceResetModes.ReinitializeHardware, (SupportedDeviceResetModes)fgen.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.Equal(SupportedDeviceSelfTestModes.Basic, (SupportedDeviceSelfTestModes)fgen.GetValue(DiscoverySymbols.SupportedSelfTestModes));

            var instances = new UniversalGenerator().GenerateSourceFile(file).Descendants()
                .Single(element => element.Name.LocalName == "MappingManager").Elements()
                .Where(element => element.Name.LocalName == "Instance");
            Assert.Equal(new[] { GALTAVO4065CatalogItem.Name, DAQmx.SystemDesigner.Plugin.SystemModel.NIPCIe6320_7425C4C4CatalogItem.Name, JalmeTec5442CatalogItem.Name },
                instances.Select(instance => XName.Get((string)instance.Attribute("Source"))).ToArray());
        }
    }
}
