/*
 * Describes one PCIe counter/timer device of the TIO Series kind as a private catalog entry built
 * from constant data. Build creates the root process through the module helper and attaches
 * counter channels, digital ports and lines, discovery capabilities and one accessory slot to it.
 * Unlike the PXIe items, it has no WithModuleMetadata attribute and never calls
 * AddModuleConnector, so no slot connector is declared. It also lists a single license identifier
 * instead of two.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCIe6612_7716C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareDetectionMetadata(HardwareDetection.OnlyWithExplicitRequest)]
    [WithHardwareIdentifierMetadata(1, 4243, 1997980868)]
    [PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
    public class NIPCIe6612_7716C4C4CatalogItem : ICatalogItemExport<TIOSeriesPCIeModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPCIe6612_7716C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string repeats the local part of Name, and the kind name matches the
            // generic argument of ICatalogItemExport.
            IProcess root = moduleHelper.CreateRoot(
                TIOSeriesPCIeModuleKind.Name,
                LocalizedStrings.CounterTimerDevice,
                "NIPCIe6612_7716C4C4",
                null,
                1);
            // No analog panels are listed, which fits the absence of any analog channel list on
            // this device.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterInput", "NationalInstruments.InstrumentFramework.CounterOutput", "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});
            builder.SetValue(root, DAQmxSymbols.CIChannels, new[] {"ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7"});
            // All eight counters, ctr0 to ctr7, serve both input and output. The output list adds
            // freqout, for nine entries.
            builder.SetValue(root, DAQmxSymbols.COChannels, new[] {"ctr0", "ctr1", "ctr2", "ctr3", "ctr4", "ctr5", "ctr6", "ctr7", "freqout"});
            // port0 has 32 lines and port1 has 8, giving 40 names in string order, so port0/line10
            // sorts before port0/line2. The output line list below is identical.
            builder.SetValue(root, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DIPorts, new[] {"port0", "port1"});
            builder.SetValue(root, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line10", "port0/line11", "port0/line12", "port0/line13", "port0/line14", "port0/line15", "port0/line16", "port0/line17", "port0/line18", "port0/line19", "port0/line2", "port0/line20", "port0/line21", "port0/line22", "port0/line23", "port0/line24", "port0/line25", "port0/line26", "port0/line27", "port0/line28", "port0/line29", "port0/line3", "port0/line30", "port0/line31", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port0/line8", "port0/line9", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7"});
            builder.SetValue(root, DAQmxSymbols.DOPorts, new[] {"port0", "port1"});
            // Reset and self-test are both set to 1 and self-calibration is off, the same
            // discovery settings as the SC Express item.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            // This is a direct cast, so it throws InvalidCastException if the helper lacks the
            // accessory interface. The single Connector0 slot accepts only the 68-Pin TIO
            // accessory.
            IAccessoryConnectorHighLevelHelper accessoryHighLevelHelper = (IAccessoryConnectorHighLevelHelper) moduleHelper;
            accessoryHighLevelHelper.AddAccessorySlot(root, "Connector0", 0, new[] {"68-Pin TIO"}, LocalizedStrings.Connector0);
        }
    }
}
