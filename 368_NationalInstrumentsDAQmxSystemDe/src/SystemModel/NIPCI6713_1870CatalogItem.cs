/*
 * Describes one PCI analog output module as a catalog entry, registered through the export,
 * detection, license and hardware identifier attributes. Build creates the root element with the
 * module helper and sets fixed values on it. These cover soft front panel names, analog output,
 * counter input and counter output channel names, one eight-line digital port, and discovery
 * settings. It then adds a single accessory connector slot through the same helper. The reset and
 * self-test modes come from the enums aliased in the using block.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    ///     Represents a NIPCI_6713_1870 module in the catalog.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6713_1870CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1870)]
    public class NIPCI6713_1870CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        /// <summary>
        /// The qualified name for this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6713_1870", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because Build uses it twice: here to create the root
            // and, at the end, to add the accessory slot.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created before any property is set, because each SetValue and the final
            // AddAccessorySlot take it as their target.
            var root = highLevelHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6713_1870", null, 1);

            // set soft front panel as supported
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogOutput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"
            });

            // set instrument framework channel related properties
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[]
            {
                "ao0", "ao1", "ao2", "ao3", "ao4", "ao5", "ao6", "ao7"
            });
            // Two counter input channels, ctr0 and ctr1; the same names reappear in the counter
            // output list.
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[]
            {
                "ctr0", "ctr1"
            });
            // Counter outputs add freqout to the two counters, giving three channel names.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[]
            {
                "ctr0", "ctr1", "freqout"
            });

            // set line and port properties
            builder.SetValue(root, DAQmxSymbols.DILines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // A single port, which matches the eight port0 lines set just above.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[]
            {
                "port0"
            });
            // The output lines repeat the eight input lines of port0.
            builder.SetValue(root, DAQmxSymbols.DOLines, new[]
            {
                "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7"
            });
            // One output port, matching the input side.
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[]
            {
                "port0"
            });

            // set discovery properties
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (Int32)SupportedDeviceResetModes.None);
            // These enums come from the aliased SystemDiagram.Design types rather than the
            // ResetModes and SelfTestModes used by the digital modules; both are cast to Int32
            // before storage.
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (Int32)SupportedDeviceSelfTestModes.Basic);
            // True here, so this entry reports self-calibration support, while both digital module
            // entries set false.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // add accessory connector for hardware with accessory support
            highLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[]
            {
                "68-Pin TB", "Base 68-Pin BNC"
            }, LocalizedStrings.Connector0);
        }
    }
    }
