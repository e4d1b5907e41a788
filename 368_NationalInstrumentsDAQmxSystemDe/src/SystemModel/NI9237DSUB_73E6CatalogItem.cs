/*
 * Describes a four-channel strain and bridge input module that fits a chassis slot. Build creates
 * a module root, sets its panels, channels and discovery capabilities, and then adds a slot
 * connector, an accessory slot and optional FPGA content.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.StandardModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license identifiers are attached, and the module metadata ties this item to the chassis
    /// definition catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9237DSUB_73E6CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(9, 4243, 29670)]
    public class NI9237DSUB_73E6CatalogItem :
        ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("NI9237DSUB_73E6", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            var hardwareHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Unlike the USB device roots, the module root takes an extra final argument, passed
            // here as 1.
            var hardware = hardwareHelper.CreateRoot(
                CompactDAQModuleKind.Name, LocalizedStrings.CSeriesStrainBridgeInputModule, "NI9237DSUB_73E6", null, 1);
            builder.SetValue<System.Collections.Generic.IEnumerable<string>>(
                hardware, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four analog inputs, which matches the single analog input panel above.
            builder.SetValue<System.Collections.Generic.IReadOnlyList<string>>(
                hardware, DAQmxSymbols.AIChannels, new string[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue(hardware, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(hardware, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is declared unsupported for this module.
            builder.SetValue(hardware, DiscoverySymbols.SupportsSelfCalibration, false);
            // The slot connector names "cSeries" and the chassis definition type, so the module
            // can only plug into that kind of slot.
            hardwareHelper.AddModuleConnector(hardware, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
            ((IAccessoryConnectorHighLevelHelper)hardwareHelper).AddAccessorySlot(hardware, "Connector0", 0, new string[] { "37-Pin TB" }, LocalizedStrings.Connector0);
            var helper = new CSeriesFpgaSdHelper(builder);
            // The helper receives the builder and adds FPGA content only if its own condition
            // holds, using "NI_9237" and the module label.
            helper.ConditionalAddFpgaContent(hardware, "NI_9237", LocalizedStrings.CSeriesStrainBridgeInputModule);
        }
    }
}
