/*
 * Describes a multifunction PCI device for the designer's catalog. The class attributes tie it to
 * two license identifiers, to physical-only hardware detection and to a numeric hardware
 * identifier. When the catalog calls Build, the method gets a module helper from the builder and
 * creates one root item of the SSeries PCI module kind. Each builder.SetValue call then attaches
 * one property to that item: front panels, analog, counter and digital channel lists, and reset,
 * self-test and calibration settings. A single accessory slot is added last. All values are fixed
 * literals, so every build yields the same description.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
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
    [PartMetadata("LicenseIdentifier", new [] { LicenseIdentifiers.LabVIEW, LicenseIdentifiers.ProtectedDaqMx })]
    [ExportItemToCatalog(typeof(NIPCI6132_7146CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareDetectionMetadata(HardwareDetection.PhysicalOnly)]
    [WithHardwareIdentifierMetadata(1, 4243, DeviceIds.NIPCI6132_7146)]
    public class NIPCI6132_7146CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        /// <summary>
        /// The NIPCI6132_7146 type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6132_7146", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because it is needed twice: once to create the root
            // and once, at the end, to add the accessory slot to that same root.
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // NIPCI6132_7146
            var item = moduleHelper.CreateRoot(
                kind: SSeriesPCIModuleKind.Name, 
                description: LocalizedStrings.MultifunctionIODevice, 
                name: "NIPCI6132_7146",
                hardwareId: null,
                scpiDriverId: ModuleAbstractionInstrumentDriverIdentifiers.DAQmx);
            // Every SetValue call from here on targets the item returned by CreateRoot, so the
            // root must be created before any property is set.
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
            // Four analog input channels, ai0 through ai3, given as bare physical channel names.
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
            // The output list holds the same two counters as the input list plus freqout, giving
            // three counter output channels against two counter input channels.
            builder.SetValue(item, DAQmxSymbols.COChannels, new string[]
                {
                    "ctr0",
                    "ctr1",
                    "freqout"
                });
            // Digital input and digital output list the same eight port0 lines, so one port serves
            // both directions, unlike the digital I/O devices, whose input and output lines sit on
            // separate ports.
            builder.SetValue(item, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(item, DAQmxSymbols.DIPorts, new string[] { "port0" });
            builder.SetValue(item, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7" });
            builder.SetValue(item, DAQmxSymbols.DOPorts, new string[] { "port0" });
            // The reset mode is stored as an int cast from the enum value, and the self-test
            // setting is passed as a bare number.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked as supported, whereas the digital I/O items set it to
            // false.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, true);
            // Adds one accessory slot named Connector0 at index 0, passing the five accessory type
            // strings listed and the localized connector label.
            moduleHelper.AddAccessorySlot(item, "Connector0", 0, 
                new[] { "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16" }, 
                LocalizedStrings.Connector0);
        }
    }
}
