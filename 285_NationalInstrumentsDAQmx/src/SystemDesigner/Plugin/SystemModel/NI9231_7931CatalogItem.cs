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
    /// Catalog item NI9231_7931CSeriesModule exports
    /// for 8-channel C Series Sound and Vibration  Input Module
    /// </summary>
    [ExportItemToCatalog(typeof(NI9231_7931CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata(9, 4243, 31025)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}" , "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9231_7931CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Defines the qualified name of the system content that the plugin will export
        /// </summary>
		public static readonly XName Name = XName.Get(@"NI9231_7931", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build the system content when drag and dropping onto the system view
        /// </summary>
        /// <param name="builder"> Context of the current building process </param>
        public void Build (ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The last argument must match the local name of Name; the sound and vibration label
            // still pairs with the plain analog input panel set next.
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesSoundAndVibrationInputModule,
                @"NI9231_7931");
            builder.SetValue(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                 @"NationalInstruments.InstrumentFramework.AnalogInput",        });
            // With only eight channels, string order and numeric order agree, so ai0 to ai7 run in
            // sequence, one per channel in the description.
            builder.SetValue(module, DAQmxSymbols.AIChannels, new[] 
            { 
                @"ai0"
                ,@"ai1"
                ,@"ai2"
                ,@"ai3"
                ,@"ai4"
                ,@"ai5"
                ,@"ai6"
                ,@"ai7"
                 });
 		// One reset mode and one self-test mode are reported, unlike the accessories, which report
 		// zero; self-calibration is still off.
 		builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
		builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
	builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
		// The connector kind "cSeries" and the CompactDAQDefinition name decide which chassis
		// slots accept this module; the namespace must stay equal to the one used for Name.
		moduleHelper.AddModuleConnector(module, new SlotConnectorInfo(@"cSeries", XName.Get(@"CompactDAQDefinition", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")));			}
    }
}
