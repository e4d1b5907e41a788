/*
 * Describes a four-channel analog input CompactDAQ module for the catalog. Build creates a module
 * root, sets its channel names and discovery support, and connects it to a CompactDAQ slot. It
 * then hands the same builder to an FPGA helper that may add more content to that root. The
 * attributes also register module metadata against the CompactDAQ definition and list two license
 * identifiers.
 */
using System.Xml.Linq;

using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// NI 9219 CompactDAQ module with LEMO connectors.
    /// </summary>
    [NationalInstruments.SourceModel.ExportItemToCatalog(typeof(NI9219withLEMO_739ECatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [NationalInstruments.SystemModel.WithHardwareIdentifierMetadata(9, 4243, 29598)]
    [NationalInstruments.SystemModel.WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata( SystemManagement.HardwareDetection.NoDetectionSupported )]
    [System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9219withLEMO_739ECatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// This is the full name of the product: NI 9219 CompactDAQ module with LEMO connectors.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9219withLEMO_739E", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // A module helper is used instead of a device helper because the root is a CompactDAQ
            // module kind and the slot connector added below comes from this helper.
            NationalInstruments.SystemModel.IModuleHighLevelHelper catalogHelper = builder.GetHighLevelHelper<NationalInstruments.SystemModel.IModuleHighLevelHelper>();
            IProcess root = catalogHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.Device, Name.LocalName);
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{ "NationalInstruments.InstrumentFramework.AnalogInput" });
            builder.SetValue(root, DAQmxSymbols.AIChannels, new[]{ "ai0","ai1","ai2","ai3" });
            // Each of the four analog input channels has one matching internal _cjtemp channel,
            // numbered 0 to 3.
            builder.SetValue(root, DAQmxSymbols.AIInternalChannels, new[]{ "_cjtemp0","_cjtemp1","_cjtemp2","_cjtemp3" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) Modes.Soft );
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int) Modes.Soft );
            // Unlike reset and self-test, self-calibration is reported as unsupported.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false );
            // The module joins through a cSeries slot connector that targets the CompactDAQ
            // definition name, the same definition type named in the module metadata attribute.
            catalogHelper.AddModuleConnector(root, new NationalInstruments.SystemModel.SlotConnectorInfo("cSeries", XName.Get("CompactDAQDefinition", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));

            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA step runs last, on the already built root, keyed by "NI_9219"; whether
            // anything is added is decided inside the helper.
            fpgaHelper.ConditionalAddFpgaContent(root, "NI_9219", LocalizedStrings.Device);
        }
    }
}
