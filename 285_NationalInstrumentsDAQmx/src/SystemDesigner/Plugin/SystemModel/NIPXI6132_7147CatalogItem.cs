/*
 * Describes the PXI form of the four-channel multifunction device for the catalog. Beyond
 * licensing, physical-only detection and the hardware identifier, its attributes add module
 * metadata that refers to the PXI hybrid connector catalog item. Build creates one SSeries PXI
 * module root and sets the same channel, line, port, reset, self-test and calibration values as
 * the PCI-6132 item. It then adds a PXI module connector and an accessory slot whose list holds
 * two more accessory strings than the PCI version.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// An item that describes a physical DAQ device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new [] { LicenseIdentifiers.ProtectedDaqMx })]
    [ExportItemToCatalog(typeof(NIPXI6132_7147CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareDetectionMetadata(HardwareDetection.PhysicalOnly)]
    [WithHardwareIdentifierMetadata(1, 4243, DeviceIds.NIPXI6132_7147)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6132_7147CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        /// <summary>
        /// The NIPXI6132_7147 type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6132_7147", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is used three times: to create the root, to
            // add the module connector and to add the accessory slot.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // NIPXI6132_7147
            var item = moduleHelper.CreateRoot(
                kind: SSeriesPXIModuleKind.Name, 
                description: LocalizedStrings.PXIMultifunctionIOModule, 
                name: "NIPXI6132_7147",
                hardwareId: null,
                scpiDriverId: ModuleAbstractionInstrumentDriverIdentifiers.DAQmx);
            // The front panel list is the same as the PCI-6132 item's, covering analog input,
            // counter input and output, and digital input and output.
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterInput",
                    "NationalInstruments.InstrumentFramework.CounterOutput",
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            // Four analog input channels, ai0 to ai3, as on the PCI-6132 item.
            builder.SetValue(item, DAQmxSymbols.AIChannels, new string[]
                {
                    "ai0",
                    "ai1",
                    "ai2",
                    "ai3"
                });
            builder.SetValue(item, DAQmxSymbols.CIChannels, new string[]
                {
                    "ctr0",
                    "ctr1"
                });
            // Two counters serve input, and the output list adds freqout as a third channel.
            builder.SetValue(item, DAQmxSymbols.COChannels, new string[]
                {
                    "ctr0",
                    "ctr1",
                    "freqout"
                });
            // Input and output share the same eight port0 lines, so a single port carries both
            // directions.
            builder.SetValue(item, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(item, DAQmxSymbols.DIPorts, new string[] { "port0" });
            builder.SetValue(item, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(item, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // Reset, self-test and self-calibration values match the PCI-6132 item, with
            // self-calibration enabled.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, true);
            // Unlike the PCI item, this attaches a module connector of type PXI whose target is
            // given as a namespace-qualified PxiHybridConnector name. That name must stay in step
            // with the hybrid connector item referred to in the class attributes.
            moduleHelper.AddModuleConnector(item, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // Slot Connector0 at index 0 lists seven accessory type strings: the five the PCI-6132
            // item passes, plus two that require PXI HD68 hardware.
            moduleHelper.AddAccessorySlot(item, "Connector0", 0, 
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16", "TB Requires PXI HD68", "TB Requires SSeries PXI HD68 8AI" }, 
                LocalizedStrings.Connector0);
        }
    }
}
