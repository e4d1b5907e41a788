/*
 * Builds the catalog entry for a four-channel displacement-input module, following the same path
 * as the other SC Express entries. First come metadata attributes, then Build creates the root
 * process, sets channels and discovery settings on it, and adds a PXIe connector and one accessory
 * slot.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.Pxi.SystemModel;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Xml.Linq;
    
    /// <summary>
    /// The hardware identifier number is the value that tells this entry apart from its siblings in
    /// metadata.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4340_7829C4C4CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2016003268)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [PartMetadata("LicenseIdentifier", new string[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4340_7829C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec4340_7829C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Uses the localized displacement-input label instead of the analog-input label, under
            // the same SC Express PXIe kind.
            IProcess process = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIDisplacementInputModule, "JalmeTec4340_7829C4C4", null, 1);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            // Only four channels; for names ai0 to ai3, string order and numeric order agree.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new []
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3"
            });
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // This entry reports self-calibration as supported, unlike the three analog-input
            // entries, which pass false.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0 accepts one specific accessory name plus the Unknown and Unsupported SC
            // Express names.
            helper.AddAccessorySlot(process, "Connector0", 0, new [] {
                "PXIe SC 4-chan AC LVDT",
                "Unknown SC Express",
                "Unsupported SC Express"},
                LocalizedStrings.Connector0);
        }
    }
}
