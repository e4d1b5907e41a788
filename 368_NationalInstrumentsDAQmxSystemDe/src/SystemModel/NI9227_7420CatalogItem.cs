/*
 * Describes a C Series current input module that plugs into a CompactDAQ slot rather than standing
 * alone. Build creates the root through the module helper, then sets one soft front panel, four
 * analog input channels and the discovery options. It adds a cSeries slot connector that targets
 * the CompactDAQ definition, and lastly passes the root to a CSeriesFpgaSdHelper built from the
 * same builder. The helper runs only after the connector is in place.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Two license identifiers are listed, so the metadata value is an array holding both.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    // Device Catalog
    [ExportItemToCatalog(typeof(NI9227_7420CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x7420)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    public class NI9227_7420CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Tool template name.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9227_7420", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// The Build method is called by the SourceModel framework to populate device model
        /// </summary>
        /// <param name="builder">The catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var module = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The module helper, not the device helper, creates the root, matching the
            // CompactDAQModuleKind the class exports.
            var root = module.CreateRoot(CompactDAQModuleKind.Name,
                Resources.LocalizedStrings.CSeriesCurrentInputModule,
                "NI9227_7420");

            // Only the analog input panel is listed, which fits a module that has input channels
            // alone.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new List<string>()
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });

            // Four channels, ai0 to ai3, are set, and no output, counter or digital lists follow.
            builder.SetValue(root, DAQmxSymbols.AIChannels, new List<string>()
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3"
            });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);

            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);

            // Self-calibration is reported false for this module.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

            // The connector's target is the CompactDAQ definition, the same type named in
            // WithModuleMetadata, so the module's slot and its declared host agree.
            module.AddModuleConnector(root,
                new SlotConnectorInfo("cSeries",
                        (XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition")
                    );


            CSeriesFpgaSdHelper cSeriesFpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The call passes the id NI_9227, which differs from the root's NI9227_7420 name,
            // together with the same localized module string used for the root.
            cSeriesFpgaSdHelper.ConditionalAddFpgaContent(root,
                "NI_9227",
                Resources.LocalizedStrings.CSeriesCurrentInputModule);
        }
    }
}
