/*
 * Declares a catalog entry whose Build method creates a digital output module process in the
 * system model and fills in its properties. Build gets a module helper from the builder and
 * creates the root process with it. Through the builder it then sets the digital output soft front
 * panel, thirty-two output line names and the single port they share, followed by the discovery
 * values. It attaches a slot connector last. Each step works on the process returned by
 * CreateRoot, and the line and port lists must agree on the port prefix.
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
    /// Catalog item NI9476Spring_7924CSeriesModule exports
    /// for 32-channel 3.3 V and 5 V Sourcing C Series Digital Output Module
    /// </summary>
    [ExportItemToCatalog(typeof(NI9476Spring_7924CatalogItem), AccessModifier = CatalogAccessModifier.Friend)]
    [WithHardwareIdentifierMetadata(9, 4243, 31012)]
    [WithHardwareDetectionMetadata(HardwareDetection.PlugAndPlay)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}" , "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NI9476Spring_7924CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        /// <summary>
        /// Defines the qualified name of the system content that the plugin will export
        /// </summary>
		public static readonly XName Name = XName.Get(@"NI9476Spring_7924", @"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Build the system content when drag and dropping onto the system view
        /// </summary>
        /// <param name="builder"> Context of the current building process </param>
        public void Build (ICatalogItemBuilder builder)
        {
            // The helper comes from the builder, so the root is created in the builder's current
            // building context; every later step uses this helper or the same builder.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display label is the digital module string, and the last argument repeats the
            // local name used in the Name field.
            IProcess module = moduleHelper.CreateRoot(CompactDAQModuleKind.Name,
                LocalizedStrings.CSeriesDigitalModule,
                @"NI9476Spring_7924");
            // A one-element array, so the digital output panel is the only soft front panel listed
            // as supported.
            builder.SetValue(module, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                 @"NationalInstruments.InstrumentFramework.DigitalOutput",        });
            // Thirty-two output line names, port0/line0 through port0/line31, in ordinal string
            // order, so line10 to line19 follow line1 and line2 comes only after them. Every entry
            // is prefixed with port0, the one port set in the next call.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[] 
            { 
                @"port0/line0"
                ,@"port0/line1"
                ,@"port0/line10"
                ,@"port0/line11"
                ,@"port0/line12"
                ,@"port0/line13"
                ,@"port0/line14"
                ,@"port0/line15"
                ,@"port0/line16"
                ,@"port0/line17"
                ,@"port0/line18"
                ,@"port0/line19"
                ,@"port0/line2"
                ,@"port0/line20"
                ,@"port0/line21"
                ,@"port0/line22"
                ,@"port0/line23"
                ,@"port0/line24"
                ,@"port0/line25"
                ,@"port0/line26"
                ,@"port0/line27"
                ,@"port0/line28"
                ,@"port0/line29"
                ,@"port0/line3"
                ,@"port0/line30"
                ,@"port0/line31"
                ,@"port0/line4"
                ,@"port0/line5"
                ,@"port0/line6"
                ,@"port0/line7"
                ,@"port0/line8"
                ,@"port0/line9"
                 });
            // The fully qualified name refers to the same DAQmxSymbols type used above, because
            // this file's namespace is the one that qualifies it. The single entry port0 must
            // match the prefix of every output line, and another port would need its own lines
            // added to DOLines.
            builder.SetValue(module, NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols.DOPorts,
                                    new[]
                                          {
                                              @"port0"

                                          });
 		// Reset and self-test modes are both given the integer 1, and the next lines report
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
