/*
 * Registers a C Series sound and vibration module in the catalog with
 * CatalogAccessModifier.Internal on its export attribute. Build creates the module root and stores
 * four analog input channels and its capability flags. It then adds the CompactDAQ slot connector
 * and finally passes the root to the FPGA helper. Unlike the DSUB module entries, it declares no
 * accessory slot. Every step works on the root that CreateRoot returns.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using static NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols;
    using static NationalInstruments.SystemManagement.DiscoverySymbols;
    /// <summary>
    /// Catalog Item for NI 9234.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9234B_74B9CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(9, 4243, 29881)]
    [WithHardwareDetectionMetadata(HardwareDetection.Supported)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class NI9234B_74B9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Fully qualified name of NI9234B_74B9CatalogItem
        /// </summary>
        public static readonly XName Name = XName.Get("NI9234B_74B9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds catalog item
        /// </summary>
        /// <param name="builder">builder containing content created for catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string "NI9234B_74B9" repeats the local part of Name and must change
            // with it.
            var module = helper.CreateRoot(
                CompactDAQModuleKind.Name,
                Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule,
                "NI9234B_74B9",
                null,
                1);

            builder.SetValue(module, SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
            // Four channels, ai0 to ai3; with single digits, string order and numeric order agree.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
            builder.SetValue(module, SupportedResetModes, (int)ResetMode.SupportsReset);
            builder.SetValue(module, SupportedSelfTestModes, (int)SelfTestMode.SupportsSelfTest);
            builder.SetValue(module, SupportsSelfCalibration, false);

            // The connector type string is in "{namespace}local" form and matches the connectors
            // on chassis slots.
            helper.AddModuleConnector(
                module,
                 new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            var fpgaSdHelper = new CSeriesFpgaSdHelper(builder);
            // The FPGA step uses the model string "NI_9234" and runs only after all values and the
            // connector are set.
            fpgaSdHelper.ConditionalAddFpgaContent(module, "NI_9234", Resources.LocalizedStrings.CSeriesSoundAndVibrationInputModule);
        }
    }
}
