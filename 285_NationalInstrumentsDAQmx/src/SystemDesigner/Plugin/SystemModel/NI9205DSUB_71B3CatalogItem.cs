/*
 * Describes one C Series voltage input module to the catalog. The attributes register it for
 * export and hardware matching. Build then creates the module's root process and stores on it the
 * channel lists, the front panel, the discovery capabilities, the chassis connector and the
 * accessory slot. Every SetValue and helper call targets the process that CreateRoot returns, so
 * CreateRoot has to run first.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments;
    using NationalInstruments.SoftFrontPanel.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// WithModuleMetadata points at CompactDAQDefinitionCatalogItem, the same definition that the
    /// connector string at the end of Build names.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" }), ExportItemToCatalog(typeof(NI9205DSUB_71B3CatalogItem), AccessModifier=CatalogAccessModifier.Private), WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0), WithHardwareDetectionMetadata(HardwareDetection.ServiceRequestOnly), WithHardwareIdentifierMetadata(9, 0x1093, 0x71b3)]
    public class NI9205DSUB_71B3CatalogItem : ICatalogItemExport<CompactDAQModuleKind>, ICatalogItemExport
    {
        // The local name equals the identifier string passed to CreateRoot below, and the
        // namespace is the one embedded in the connector string, so a rename has to touch all
        // three places to keep them equal.
        public static readonly XName Name = XName.Get("NI9205DSUB_71B3", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess process = highLevelHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9205DSUB_71B3", null, 1);
            builder.SetValue<IEnumerable<string>>(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Thirty-two channels, ai0 through ai31, in ordinal string order rather than numeric
            // order: ai10 follows ai1, and ai2 follows ai19.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai10", "ai11", "ai12", "ai13", "ai14", "ai15", "ai16", "ai17", "ai18", "ai19", "ai2", "ai20", "ai21", "ai22", "ai23", "ai24", "ai25", "ai26", "ai27", "ai28", "ai29", "ai3", "ai30", "ai31", "ai4", "ai5", "ai6", "ai7", "ai8", "ai9" });
            // The eleven underscore-prefixed internal paths go in their own list, apart from the
            // user channels above.
            builder.SetValue<IReadOnlyList<string>>(process, DAQmxSymbols.AIInternalChannels, new string[] { "_ai0_vs_calSrcHi", "_ai8_vs_calSrcHi", "_aignd_vs_aignd", "_aignd_vs_aisense", "_aignd_vs_calSrcHi", "_boardTempSensor_vs_aignd", "_calSrcHi_vs_aignd", "_calSrcHi_vs_calSrcHi", "_calSrcMid_vs_aignd", "_calref_vs_aignd", "_calref_vs_calSrcHi" });
            builder.SetValue<int>(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue<int>(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue<bool>(process, DiscoverySymbols.SupportsSelfCalibration, true);
            // The target string is the expanded XName form, {namespace}localname, of
            // CompactDAQDefinition in the same namespace as Name.
            highLevelHelper.AddModuleConnector(process, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            highLevelHelper.AddAccessorySlot(process, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
        }
    }
}
