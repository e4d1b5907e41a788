/*
 * Builds the catalog entry for a multifunction PCI module of the SSeriesPCIModuleKind kind, with
 * fixed capability lists. The type-level attributes declare the export and its hardware metadata,
 * and the catalog calls Build with a builder. Build first creates the module root through the
 * high-level module helper. It then attaches each capability to that root with builder.SetValue
 * and finally adds one accessory slot. Build reads nothing but the builder, so every call produces
 * the same description.
 */
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The license identifiers and the hardware values below are fixed attribute data for whatever
    /// loads the catalog; Build never reads them.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]
    {
        "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
    })]
    [ExportItemToCatalog(typeof(NIPCI6143_70C0CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x70C0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Planned)]
    public class NIPCI6143_70C0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        // The local part of this name is the same text that Build passes as the third CreateRoot
        // argument.
        public static readonly XName Name = XName.Get("NIPCI6143_70C0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is kept in a local because Build uses it twice, once to create the root
            // and again at the end to add the accessory slot.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Every later SetValue call and the accessory slot target the object returned here, so
            // this call has to come first.
            var moduleProcess = helper.CreateRoot(
                                                 SSeriesPCIModuleKind.Name,
                                                 LocalizedStrings.MultifunctionIODevice,
                                                 "NIPCI6143_70C0");

            // There is no AnalogOutput panel in this list, which matches the absence of an
            // AOChannels value further down.
            builder.SetValue(moduleProcess, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput"
            });
            // There are eight analog input channels, ai0 through ai7.
            builder.SetValue(moduleProcess, DAQmxSymbols.AIChannels, new string[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7"
            });
            builder.SetValue(moduleProcess, DAQmxSymbols.CIChannels, new string[]
            {
                "ctr0",
                "ctr1",
            });

            // Counter output offers the two counters that counter input also uses, plus freqout.
            builder.SetValue(moduleProcess, DAQmxSymbols.COChannels, new string[]
            {
                "ctr0",
                "ctr1",
                "freqout"
            });
            // Digital input and digital output list the same eight lines, all on port0, which is
            // the only port in both port lists.
            builder.SetValue(moduleProcess, DAQmxSymbols.DILines, new string[]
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
            builder.SetValue(moduleProcess, DAQmxSymbols.DIPorts, new string[]
            {
                "port0"
            });
            builder.SetValue(moduleProcess, DAQmxSymbols.DOLines, new string[]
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
            builder.SetValue(moduleProcess, DAQmxSymbols.DOPorts, new string[]
            {
                "port0"
            });
            // The reset and self-test modes are stored as int casts of the enum values, not as the
            // enum types themselves.
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ClearSoftwareSettings);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, true);

            // This adds a single accessory slot named Connector0 at index 0 that accepts the five
            // accessory names listed, with a localized display label.
            helper.AddAccessorySlot(moduleProcess, "Connector0", 0, new[]
            {
                "68-Pin TB",
                "68-Pin SC",
                "Base 68-Pin BNC",
                "Extended 68-Pin BNC",
                "68-Pin MIO16",
            }, LocalizedStrings.Connector0);
        }
    }
}
