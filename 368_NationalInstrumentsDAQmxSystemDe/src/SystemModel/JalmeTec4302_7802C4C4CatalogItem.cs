/*
 * Describes one analog-input module as a catalog entry. The class attributes register it for
 * export to the catalog and attach module, hardware-identifier, detection and license metadata.
 * Build fills in the entry's properties when the catalog builder calls it. Build first gets a
 * module helper and creates the root process, and every later SetValue and connector call targets
 * that process, so the root must be created before any of them.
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
    /// These attributes are read as metadata without running Build. The hardware identifier takes
    /// three literal numbers, and the two GUID strings are attached as MEF part metadata under the
    /// key LicenseIdentifier.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4302_7802C4C4CatalogItem))]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 0x1093, 2013447364)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    [PartMetadata("LicenseIdentifier", new string[] {
        "{D040593E-F184-4AE5-9FEF-C98560B096D8}",
        "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4302_7802C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // Qualified XML name of this entry; its local name is also passed as a separate string
        // literal in Build.
        public static readonly XName Name = XName.Get("JalmeTec4302_7802C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The third argument repeats the local name of Name as its own literal, and nothing
            // links the two, so renaming the entry means changing both.
            IProcess process = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4302_7802C4C4", null, 1);
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            // Sets the 32 user channel names ai0 through ai31, listed in string sort order, so
            // ai10 follows ai1 and ai2 comes after ai19.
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
            // The single internal channel is kept in its own list, apart from the 32 user
            // channels.
            builder.SetValue(process, DAQmxSymbols.AIInternalChannels, new []
            {
                "_cjtemp"
            });
            // Reset and self-test modes both get the integer 1, and self-calibration is set to
            // false.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
            helper.AddModuleConnector(process, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Accessory slot Connector0 at index 0 accepts four accessory names, and its localized
            // label is passed last.
            helper.AddAccessorySlot(process, "Connector0", 0, new [] {
                "PXIe SC 32-chan filtered AI",
                "PXIe SC 32-chan AI Current",
                "Unknown SC Express",
                "Unsupported SC Express"},
                LocalizedStrings.Connector0);
        }
    }
}
