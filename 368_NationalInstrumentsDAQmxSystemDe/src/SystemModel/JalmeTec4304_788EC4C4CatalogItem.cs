/*
 * Describes one PXIe signal-conditioning analog-input module to the system catalog by filling in a
 * builder, and keeps no state of its own. Build gets a module helper from the builder and creates
 * the root element under SCExpressPXIeModuleKind. It then sets values on that element: one soft
 * front panel, 32 analog-input channel names, and the reset, self-test and self-calibration
 * capabilities. Last, it gives the element a PXIe module connector and one accessory slot. Every
 * later call works on the element that CreateRoot returns, so that call has to come first.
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
    /// These attributes export the class to the catalog with public access and tag it with two
    /// license identifiers. They also mark it as detectable hardware, give it a numeric hardware
    /// identifier, and link it through module metadata to PxiePeripheralConnectorCatalogItem with
    /// the values 1 and 0.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4304_788EC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new object[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x788EC4C4)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4304_788EC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // This is the item's qualified name. Its local part is the same string that Build passes
        // as the third argument to CreateRoot.
        public static readonly XName Name = XName.Get("JalmeTec4304_788EC4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var element = highLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name,
                LocalizedStrings.PXIAnalogInputModule, "JalmeTec4304_788EC4C4", null, 1);
            builder.SetValue(element, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});
            // The names run from ai0 to ai31, 32 in all. They are listed in string sort order, so
            // ai10 through ai19 come before ai2.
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
            builder.SetValue(element, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetDevice);
            builder.SetValue(element, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.RunSelfTest);
            // This module reports no self-calibration. Reset and self-test are each stored as one
            // mode cast to int.
            builder.SetValue(element, DiscoverySymbols.SupportsSelfCalibration, false);
            highLevelHelper.AddModuleConnector(element, 
                new SlotConnectorInfo("PXIe", (XName)"{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // The slot named Connector0 is at index 0 and accepts the three accessory names in the
            // array. The last argument is the slot's localized display label.
            highLevelHelper.AddAccessorySlot(element, "Connector0", 0, 
                new[] {"PXIe SC 32-chan filtered AI 42V", "Unknown SC Express", "Unsupported SC Express"}, 
                LocalizedStrings.Connector0);
        }
    }
}
