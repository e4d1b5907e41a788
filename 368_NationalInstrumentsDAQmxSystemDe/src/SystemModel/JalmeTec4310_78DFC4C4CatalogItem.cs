/*
 * Describes one PXIe signal-conditioning analog-input module with eight channels to the system
 * catalog through a builder. Build creates the root element under SCExpressPXIeModuleKind and sets
 * its soft front panel, channel names, and reset, self-test and self-calibration values on it. It
 * then adds a PXIe module connector and a single accessory slot.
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
    /// These attributes export the class with public access and carry two license identifiers. They
    /// also flag the hardware as detectable, give it a numeric identifier, and link it to
    /// PxiePeripheralConnectorCatalogItem with the values 1 and 0.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4310_78DFC4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new object[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [WithHardwareIdentifierMetadata(1, 4243, 0x78DFC4C4)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4310_78DFC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // This local name is the same string passed to CreateRoot below.
        public static readonly XName Name = XName.Get("JalmeTec4310_78DFC4C4", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var element = highLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name,
                LocalizedStrings.PXIAnalogInputModule, "JalmeTec4310_78DFC4C4", null, 1);
            builder.SetValue(element, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] {"NationalInstruments.InstrumentFramework.AnalogInput"});
            // There are eight channels, ai0 to ai7. All have single-digit suffixes, so string
            // order and numeric order are the same here.
            builder.SetValue(element, DAQmxSymbols.AIChannels, new[] {
                "ai0", 
                "ai1", 
                "ai2", 
                "ai3", 
                "ai4", 
                "ai5", 
                "ai6", 
                "ai7"
            });
            builder.SetValue(element, DiscoverySymbols.SupportedResetModes, (int)ResetModes.ResetDevice);
            builder.SetValue(element, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.RunSelfTest);
            // Self-calibration is reported as supported. Reset and self-test each store one mode
            // cast to int.
            builder.SetValue(element, DiscoverySymbols.SupportsSelfCalibration, true);
            highLevelHelper.AddModuleConnector(element, 
                new SlotConnectorInfo("PXIe", (XName)"{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // Connector0 at index 0 accepts three accessory names and shows the localized
            // Connector0 label.
            highLevelHelper.AddAccessorySlot(element, "Connector0", 0, 
                new[] {"PXIe SC 8-chan chan-to-chan isolation AI 600V", "Unknown SC Express", "Unsupported SC Express"}, 
                LocalizedStrings.Connector0);
        }
    }
}
