/*
 * Describes a PCI analog output device to the catalog in the same way as the multifunction item.
 * Build creates a root of AOSeriesPCIModuleKind through the module helper, attaches capability
 * lists by symbol, and adds one accessory connector slot. Unlike the multifunction item, it sets
 * no analog input channels and no digital power-up state values. Its digital I/O is limited to
 * eight lines on port0, listed as both inputs and outputs.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Same registration pattern as the multifunction item, with a different hardware identifier
    /// and the same single license identifier.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6722_70D4CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithHardwareIdentifierMetadata(1, 4243, 28884)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCI6722_70D4CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCI6722_70D4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root kind and the localized display name here mark this entry as an analog
            // output device. Every later call attaches to this root.
            IProcess root = moduleHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6722_70D4", null, 1);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // Eight output channels. Their indices are single digits, so string order and numeric
            // order are the same.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new string[]
            {
                "ao0",
                "ao1",
                "ao2",
                "ao3",
                "ao4",
                "ao5",
                "ao6",
                "ao7"
            });

            builder.SetValue(root, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1"
            });

            builder.SetValue(root, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });

            // DILines and DOLines list the same eight port0 lines, and DIPorts and DOPorts each
            // hold only port0.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });

            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0"
            });

            builder.SetValue(root, DAQmxSymbols.DOLines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7"
            });

            builder.SetValue(root, DAQmxSymbols.DOPorts, new string[]
            {
                "port0"
            });

            // The reset, self-test and self-calibration settings are the same as the multifunction
            // item's, with the enums stored as int.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) HardwareResetMode.Internal);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) SelfTestMode.External);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            IAccessoryConnectorHighLevelHelper accessoryHelper = moduleHelper;
            // Only Connector0 is added. It accepts two accessory names, both also found in the
            // multifunction item's connector lists.
            accessoryHelper.AddAccessorySlot(root, "Connector0", 0, new List<string> {
                "68-Pin TB",
                "Base 68-Pin BNC"
            }, LocalizedStrings.Connector0);
        }
    }
}
