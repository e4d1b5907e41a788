/*
 * Builds the catalog entry for another analog-input module, with the same steps and values as the
 * JalmeTec4302_7802C4C4 entry. Only the hardware identifier number and the entry name differ. The
 * attributes supply metadata for export, detection and licensing. Build makes a helper, creates
 * the root process and then sets channels, discovery flags and connectors on that one process, in
 * that order.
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
    /// The third argument of the hardware identifier metadata is the only attribute value that sets
    /// this entry apart from JalmeTec4302_7802C4C4; the license GUIDs are the same two strings.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4303_7803C4C4CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2013512900)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [PartMetadata("LicenseIdentifier", new string[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4303_7803C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The local name here must stay equal to the string literal given to CreateRoot below,
        // because the two are written out separately.
        public static readonly XName Name = XName.Get("JalmeTec4303_7803C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root under the SC Express PXIe kind, which matches the generic argument
            // of ICatalogItemExport on this class, and labels it with the localized analog-input
            // module string.
            IProcess process = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4303_7803C4C4", null, 1);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            // Thirty-two channel names in string order rather than numeric order; a new name
            // should be placed by the same string sort.
            builder.SetValue(process, DAQmxSymbols.AIChannels, new []
            {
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
            // One internal channel, listed apart from the user channels.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new []
            {
                "_cjtemp"
            });
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as not supported, while reset and self-test each get
            // mode value 1.
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
            helper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0 at index 0 takes the same four accessory names as the
            // JalmeTec4302_7802C4C4 entry.
            helper.AddAccessorySlot(process, "Connector0", 0, new [] {
                "PXIe SC 32-chan filtered AI",
                "PXIe SC 32-chan AI Current",
                "Unknown SC Express",
                "Unsupported SC Express"},
                LocalizedStrings.Connector0);
        }
    }
}
