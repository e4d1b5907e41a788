/*
 * Describes a 32-channel analog input module of the SC Express PXIe kind as a catalog entry.
 * Beside the user channels, it also records 32 internal channels and reports self-calibration as
 * supported. Build gets the module helper, creates the root item, sets every property on that item
 * through SetValue, and then adds the PXIe slot connector and one accessory slot. CreateRoot must
 * run first, because each later call takes the item it returns. The only member besides Build is
 * the static Name.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tdms;
using System.ComponentModel.Composition;
using System.Xml.Linq;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes match those of the other SC Express entries, with both license identifiers
    /// and the Undetected setting. Only the hardware identifier differs.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4309_78ACC4C4CatalogItem),AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 4243, 2024588484)]
    [WithHardwareDetectionMetadata(HardwareDetection.Undetected)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4309_78ACC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The local name must stay equal to the string passed to CreateRoot below.
        public static readonly XName Name = XName.Get("JalmeTec4309_78ACC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport Members

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root is created with the SC Express PXIe kind, the same kind the class declares
            // in its ICatalogItemExport generic argument.
            var item = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4309_78ACC4C4", null, 1);
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
            });
            // Like the other AI lists, these names are sorted as strings, not as numbers: ai1,
            // ai10 through ai19, then ai2. All 32 channels from ai0 to ai31 appear once each.
            builder.SetValue(item, DAQmxSymbols.AIChannels, new string[] {
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai16",
                "ai17",
                "ai18",
                "ai19",
                "ai2",
                "ai20",
                "ai21",
                "ai22",
                "ai23",
                "ai24",
                "ai25",
                "ai26",
                "ai27",
                "ai28",
                "ai29",
                "ai3",
                "ai30",
                "ai31",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
            });
            // The internal channels form four groups of eight, each group suffixed 0 to 7, so
            // there are 32 entries. They sit under AIInternalChannels and are kept apart from the
            // 32 user channels above. Within each group the order is numeric, because the suffixes
            // are single digits.
            builder.SetValue(item, DAQmxSymbols.AIInternalChannels, new string[] {
                "_7VRef_vs_aignd0",
                "_7VRef_vs_aignd1",
                "_7VRef_vs_aignd2",
                "_7VRef_vs_aignd3",
                "_7VRef_vs_aignd4",
                "_7VRef_vs_aignd5",
                "_7VRef_vs_aignd6",
                "_7VRef_vs_aignd7",
                "_aignd_vs_aignd0",
                "_aignd_vs_aignd1",
                "_aignd_vs_aignd2",
                "_aignd_vs_aignd3",
                "_aignd_vs_aignd4",
                "_aignd_vs_aignd5",
                "_aignd_vs_aignd6",
                "_aignd_vs_aignd7",
                "_calSrcHi_vs_aignd0",
                "_calSrcHi_vs_aignd1",
                "_calSrcHi_vs_aignd2",
                "_calSrcHi_vs_aignd3",
                "_calSrcHi_vs_aignd4",
                "_calSrcHi_vs_aignd5",
                "_calSrcHi_vs_aignd6",
                "_calSrcHi_vs_aignd7",
                "_calSrcLo_vs_aignd0",
                "_calSrcLo_vs_aignd1",
                "_calSrcLo_vs_aignd2",
                "_calSrcLo_vs_aignd3",
                "_calSrcLo_vs_aignd4",
                "_calSrcLo_vs_aignd5",
                "_calSrcLo_vs_aignd6",
                "_calSrcLo_vs_aignd7",
            });
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported here, while the 4304 entry reports it as
            // unsupported.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddModuleConnector(item, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0, at index 0, takes the one chopper-filtered accessory name or either
            // generic SC Express entry.
            helper.AddAccessorySlot(item, "Connector0", 0, new string[] {
                "PXIe SC 32-chan Filtered AI Chop",
                "Unknown SC Express",
                "Unsupported SC Express",
            }, LocalizedStrings.Connector0);
        }

        #endregion
    }
}
