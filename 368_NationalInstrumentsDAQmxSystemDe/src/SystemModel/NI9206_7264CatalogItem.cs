/*
 * Describes one C Series voltage input module for the catalog. WithModuleMetadata links the module
 * to the CompactDAQ chassis definition type. Build creates the module root, sets a single
 * AnalogInput panel, the channel lists and the discovery settings, and adds a slot connector. It
 * then lets an FPGA helper add content if that helper's condition holds. The shape matches the
 * 9205 module, and only the names and identifiers differ.
 */
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents catalog item for NI9206_7264.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "Generated code")]
    [ExportItemToCatalog(typeof(NI9206_7264CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29284)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9206_7264CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {   
        /// <summary>
        /// Name of NI9206_7264.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9206_7264", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        #region ICatalogItemExport<CompactDAQModuleKind> members
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The module root is created before the SetValue calls that target it. The name string
            // repeats the local name held by Name.
            var module = moduleBuilder.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesVoltageInputModule, "NI9206_7264");
            
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[]
                {
                    "NationalInstruments.InstrumentFramework.AnalogInput"
                });
            
            // Thirty-two inputs, ai0 to ai31, are listed in string order, so ai10 to ai19 come
            // right after ai1.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new string[]{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
            // This list has eleven internal channels, the same set as the sibling module.
            builder.SetValue(module, DAQmxSymbols.AIInternalChannels, new string[]{"_ai0_vs_calSrcHi","_ai8_vs_calSrcHi","_aignd_vs_aignd","_aignd_vs_aisense","_aignd_vs_calSrcHi","_boardTempSensor_vs_aignd","_calSrcHi_vs_aignd","_calSrcHi_vs_calSrcHi","_calSrcMid_vs_aignd","_calref_vs_aignd","_calref_vs_calSrcHi"});
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector names the cSeries slot and the chassis definition by its
            // {namespace}local qualified name.
            moduleBuilder.AddModuleConnector(module, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // This helper shares the builder, so its output becomes part of this item. It is
            // called after the module and connector are in place.
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // Whether anything is added is decided inside ConditionalAddFpgaContent. The key
            // passed is distinct from the element name NI9206_7264.
            fpgaHelper.ConditionalAddFpgaContent(module, "NI_9206", LocalizedStrings.CSeriesVoltageInputModule);
        }
        #endregion
    }
}
