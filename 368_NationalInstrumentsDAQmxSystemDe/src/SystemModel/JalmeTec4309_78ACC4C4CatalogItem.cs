/*
 * Describes one PXIe signal-conditioning analog-input module to the system catalog by filling in a
 * builder, and holds no state. Build gets a module helper and creates the root element under
 * SCExpressPXIeModuleKind. It then sets the values on that element: one soft front panel, 32
 * user-facing analog-input channels, 32 internal analog-input channels, and the reset, self-test
 * and self-calibration capabilities. It ends by adding a PXIe module connector and one accessory
 * slot. Every SetValue and helper call targets the element from CreateRoot, so that call must come
 * first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The attributes export the class to the catalog with public access and carry two license
    /// identifiers. They also mark it as detectable hardware, give it a numeric hardware
    /// identifier, and link it to PxiePeripheralConnectorCatalogItem with the values 1 and 0.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4309_78ACC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new object[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x78ACC4C4)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4309_78ACC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The local part of this name matches the identifier string that Build passes to
        // CreateRoot.
        public static readonly XName Name = XName.Get("JalmeTec4309_78ACC4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Build fills the element it creates and returns nothing. Each builder call writes one
        // property under a symbol from DAQmxSymbols, SoftFrontPanelSymbols or DiscoverySymbols.
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var element = highLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name,
                LocalizedStrings.PXIAnalogInputModule, "JalmeTec4309_78ACC4C4", null, 1);
            builder.SetValue(element, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});
            // There are 32 channel names, ai0 through ai31, in string sort order, so ai10 comes
            // right after ai1.
            builder.SetValue(element, DAQmxSymbols.AIChannels, new[] {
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
                "ai9"
            });
            // These internal channels are stored under their own symbol, separate from the
            // user-facing list above. There are four name prefixes, each followed by a suffix from
            // 0 to 7, which gives 4 × 8 = 32 names.
            builder.SetValue(element, DAQmxSymbols.AIInternalChannels, new[] {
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
                "_calSrcLo_vs_aignd7"
            });
            builder.SetValue(element, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetDevice);
            builder.SetValue(element, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.RunSelfTest);
            // This module does report self-calibration. Reset and self-test each store a single
            // mode cast to int.
            builder.SetValue(element, DiscoverySymbols.SupportsSelfCalibration, true);
            // The cast to XName parses the "{namespace}local" string into a namespace and a local
            // name. The connector is named "PXIe".
            highLevelHelper.AddModuleConnector(element, 
                new SlotConnectorInfo("PXIe", (XName)"{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // Connector0 is at index 0 and accepts the three accessory names listed.
            // LocalizedStrings.Connector0 supplies the displayed label.
            highLevelHelper.AddAccessorySlot(element, "Connector0", 0, 
                new[] {"PXIe SC 32-chan Filtered AI Chop", "Unknown SC Express", "Unsupported SC Express"}, 
                LocalizedStrings.Connector0);
        }
    }
}
