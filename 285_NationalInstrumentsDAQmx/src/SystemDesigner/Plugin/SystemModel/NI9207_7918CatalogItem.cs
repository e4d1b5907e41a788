/*
 * Declares a catalog entry whose Build method creates a module process in the system model and
 * fills in its properties. Build gets a module helper from the builder and uses it to create the
 * root process. It then sets the soft front panel, analog input channel and discovery values on
 * that process through the builder, and finally attaches a slot connector to it. Every value is
 * set on the process returned by CreateRoot, so the root must exist before any other step runs.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Catalog item NI9207_7918CSeriesModule exports
    /// for 16-Channel 单端 (±10 V) C Series Voltage Input Module
    /// </summary>
    [ExportItemToCatalog(typeof(NI9207_7918CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata(9, 4243, 31000)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}" , "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9207_7918CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Defines the qualified name of the system content that the plugin will export
        /// </summary>
		public static readonly XName Name = XName.Get(@"NI9207_7918", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build the system content when drag and dropping onto the system view
        /// </summary>
        /// <param name="builder"> Context of the current building process </param>
        public void Build (ICatalogItemBuilder builder)
        {
            // The helper comes from the builder, so the root is created in the builder's current
            // building context; every later step uses either this helper or the same builder.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The returned process is the target of every following SetValue and
            // AddModuleConnector call; the last argument repeats the local name used in the Name
            // field.
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesAnalogInputModule,
                @"NI9207_7918");
            // A one-element array, so the analog input panel is the only soft front panel listed
            // as supported.
            builder.SetValue(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                 @"NationalInstruments.InstrumentFramework.AnalogInput",        });
            // Sixteen names, ai0 through ai15, in ordinal string order rather than numeric order,
            // so ai10 to ai15 sit between ai1 and ai2; anything that needs numeric order must sort
            // on the trailing number.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] 
            { 
                @"ai0"
                ,@"ai1"
                ,@"ai10"
                ,@"ai11"
                ,@"ai12"
                ,@"ai13"
                ,@"ai14"
                ,@"ai15"
                ,@"ai2"
                ,@"ai3"
                ,@"ai4"
                ,@"ai5"
                ,@"ai6"
                ,@"ai7"
                ,@"ai8"
                ,@"ai9"
                 });
 		// Reset and self-test modes are both given the integer 1, while the next lines report
 		// self-calibration as unsupported.
 		builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
		builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
		// The connector is added after all values are set; it pairs the slot name cSeries with a
		// qualified CompactDAQDefinition name built from the same namespace string as the Name
		// field.
		moduleHelper.AddModuleConnector(module, new SlotConnectorInfo(@"cSeries", XName.Get(@"CompactDAQDefinition", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));			}
    }
}
