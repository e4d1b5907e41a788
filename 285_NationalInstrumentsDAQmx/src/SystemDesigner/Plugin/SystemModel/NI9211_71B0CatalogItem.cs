/*
 * Describes one C Series temperature input module for the catalog. Build fetches a module helper
 * from the builder and creates the module's root process. It then attaches channel names and
 * discovery settings to that process through builder.SetValue, and finally gives it a slot
 * connector. The class attributes carry the export, license, hardware-identifier and module
 * metadata that the catalog reads alongside what Build sets.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Exported Catalog Item for NI 9211 (71B0)
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[]  { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(NI9211_71B0CatalogItem))]
    [WithHardwareIdentifierMetadata(9, 4243, 29104)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Automatic)]
    public class NI9211_71B0CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
		/// <summary>
        /// Namespace-qualified name for this attributed file.
        /// </summary>
        public static readonly XName Name = XName.Get("NI9211_71B0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Builds the catalog item using the provided catalog item builder.
        /// </summary>
        /// <param name="builder">The catalog item builder instance.</param>
        public void Build(ICatalogItemBuilder builder)
        {
	        // The helper is fetched once and reused for both CreateRoot and AddModuleConnector.
	        IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later call targets the process returned here, so this must run first; the
            // third argument repeats the local part of Name.
            IProcess instanceOfNI9211 = moduleHelper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesTemperatureInputModule, "NI9211_71B0");

            builder.SetValue(instanceOfNI9211, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" } );

            // Four channel names, ai0 to ai3.
            builder.SetValue(instanceOfNI9211, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });

            // Internal channels go under their own symbol, separate from the AIChannels list
            // above.
            builder.SetValue(instanceOfNI9211, DAQmxSymbols.AIInternalChannels, new[] { "_aignd_vs_aignd", "_calref_vs_aignd", "_cjtemp" });

			// Reset and self-test modes are both given the value 1, and the next steps report
			// self-calibration as unsupported.
			builder.SetValue(instanceOfNI9211, DiscoverySymbols.SupportedResetModes, 1);

			builder.SetValue(instanceOfNI9211, DiscoverySymbols.SupportedSelfTestModes, 1);

			builder.SetValue(instanceOfNI9211, DiscoverySymbols.SupportsSelfCalibration, false);

			// The cSeries connector points at the CompactDAQDefinition item, the same type named
			// in WithModuleMetadata, which links this module to that definition.
			moduleHelper.AddModuleConnector(instanceOfNI9211, new SlotConnectorInfo("cSeries", XName.Get("{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"))); 
        }
    }
}
