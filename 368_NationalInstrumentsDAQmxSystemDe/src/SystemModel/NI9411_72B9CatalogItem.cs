/*
 * Registers a catalog entry of kind CompactDAQModuleKind, described as a CSeriesDigitalModule, and
 * builds its definition in Build. Build creates the root through a module helper with one
 * negotiable interrupt. It then sets counter input, digital input and discovery properties on that
 * root and attaches a cSeries slot connector that names the CompactDAQDefinition item. Last, it
 * passes the root to CSeriesFpgaSdHelper. The WithModuleMetadata attribute ties the module to
 * CompactDAQDefinitionCatalogItem with its slot assignment bounds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exports a definition of the 9411 C Series digital module for Compact DAQ System applications.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9411_72B9CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 0x1093, 0x72B9)]
    [WithHardwareDetectionMetadata(HardwareDetection.DriverOnly)]
    [WithModuleMetadata(
        typeof(CompactDAQDefinitionCatalogItem),
        minimumSupportedSlotAssignment: 1,
        maximumSupportedSlotAssignment: 0)]
    public class NI9411_72B9CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Builds the specified <paramref name="builder" />.
        /// </summary>
        /// <param name="builder">The builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            var halHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Unlike a device root, this module root also takes negotiableInterruptCount, which is
            // set to 1 here.
            var hardwareDefinition = halHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9411_72B9", hardwareIdentifier: null, negotiableInterruptCount: 1);

            builder.SetValue(hardwareDefinition, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
            });

            // Four counter input channels and no counter outputs, which matches the soft front
            // panel list naming no CounterOutput panel.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.CIChannels, new string[] {
                "ctr0",
                "ctr1",
                "ctr2",
                "ctr3",
            });


            // Six input lines on a single port0. The module defines no digital output lines or
            // ports.
            builder.SetValue(hardwareDefinition, DAQmxSymbols.DILines, new string[] {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
            });


            builder.SetValue(hardwareDefinition, DAQmxSymbols.DIPorts, new string[] {
                "port0",
            });


            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedResetModes, (int)Common.ResetMode.SoftwareOnly);
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportedSelfTestModes, (int)Common.SelfTestMode.SoftwareOnly);
            // Self-calibration is reported as not supported.
            builder.SetValue(hardwareDefinition, DiscoverySymbols.SupportsSelfCalibration, false);
            // The cSeries slot connector links this module to the CompactDAQDefinition item by its
            // XName.
            halHelper.AddModuleConnector(hardwareDefinition, new SlotConnectorInfo("cSeries", (System.Xml.Linq.XName)"{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));

            // The FPGA helper is built from the same builder. It receives the root, the NI_9411
            // name and the same localized description that was given to CreateRoot.
            CSeriesFpgaSdHelper fpgaHelper = new CSeriesFpgaSdHelper(builder);
            fpgaHelper.ConditionalAddFpgaContent(hardwareDefinition, "NI_9411", LocalizedStrings.CSeriesDigitalModule);
        }

        /// <summary>
        /// The name of the resource.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get(CatalogNames.NI9411_72B9CatalogItemName, CatalogNames.Namespace);
    }
}
