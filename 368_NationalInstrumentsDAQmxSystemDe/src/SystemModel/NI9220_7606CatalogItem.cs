/*
 * Describes a second C Series voltage-input module variant to the catalog. Build creates a
 * CompactDAQModuleKind root, stores an analog-input front panel, sixteen AI channel names and
 * reset, self-test and self-calibration settings, and then adds a cSeries connector and
 * conditional FPGA content. Apart from its catalog name and the last hardware identifier number,
 * it is identical to NI9220DSUB_7616CatalogItem, so edits usually belong in both.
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
    /// <remarks>
    /// HardwareIdentifierMetadata is a way to match a discovered device from
    /// the driver hardware detection mechanism to a catalog item.
    /// 
    /// HardwareDetection specifies how this item should be matched with
    /// incoming discovered device information.
    /// </remarks>
    [ExportItemToCatalog(typeof(NI9220_7606CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareIdentifierMetadata(9, 4243, 30214), WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9220_7606CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        // Its local part must stay equal to the third CreateRoot argument in Build.
        public static readonly XName Name = XName.Get("NI9220_7606", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build Catalog Item.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The module helper's CreateRoot takes two more arguments than the device and chassis
            // helpers' CreateRoot, here null and 1, matching the other module items.
            IProcess model = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9220_7606", null, 1);
            builder.SetValue(model, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // This list uses string sort order rather than numeric order: after ai1 come ai10
            // through ai15, then ai2 through ai9, for 16 names in all.
            builder.SetValue(model, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9"});
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is declared unsupported, while reset and self-test modes are both
            // the integer 1.
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, false);
            // The slot connector named cSeries points at the CompactDAQDefinition type, the same
            // XName the chassis slots in this document list.
            highLevelHelper.AddModuleConnector(model, new SlotConnectorInfo("cSeries", (XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            CSeriesFpgaSdHelper cSeriesFpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA key NI_9220 is shared with the DSUB variant, and adding the content depends
            // on checks inside CSeriesFpgaSdHelper.
            cSeriesFpgaHelper.ConditionalAddFpgaContent(model, "NI_9220", LocalizedStrings.CSeriesVoltageInputModule);
        }
    }
}
