/*
 * Builds the catalog model for a C Series digital module. Build creates the root through a module
 * helper, then sets its input and output line and port lists and its system-management values. It
 * then registers the slot the module fits into and one accessory slot. Last, it passes the model
 * to CSeriesFpgaSdHelper, which decides whether to add FPGA content. The root comes first because
 * every later step takes it as an argument.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Generated code to create a NI-9375 7578 in a System 
    /// </summary>
    [ExportItemToCatalog(typeof(NI9375DSUB_7578CatalogItem), AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(9, 4243, 30072)]  // CompactDAQ Digital I/O Module
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(CompactDAQDefinitionCatalogItem), 1, 0)]
    [PartMetadata("LicenseIdentifier", new string[] { LicenseFeatures.MxDataProximityFeatureId, LicenseFeatures.SoftFrontPanelFeatureSet })]
    public class NI9375DSUB_7578CatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {

        #region Name
		
		public static readonly XName Name = XName.Get("NI9375DSUB_7578", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
        #endregion
 
        /// <summary>
        /// Build method
        /// </summary>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper creates the root and later adds both the module connector and the
            // accessory slot.
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            //create a root instance 
            IProcess model = helper.CreateRoot(CompactDAQModuleKind.Name, LocalizedStrings.CSeriesDigitalModule, "NI9375DSUB_7578", null, 1);
            //Setting SFP symbols... Property: SupportedSoftFrontPanels
            builder.SetValue(model, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.DigitalInput","NationalInstruments.InstrumentFramework.DigitalOutput"});
            // Sixteen input lines, all on port0, listed in string sort order, so line10 to line15
            // come between line1 and line2.
            builder.SetValue(model, DAQmxSymbols.DILines, new string[]{ "port0/line0","port0/line1","port0/line10","port0/line11","port0/line12","port0/line13","port0/line14","port0/line15","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port0/line8","port0/line9" });
            builder.SetValue(model, DAQmxSymbols.DIPorts, new string[]{ "port0" });
            // Output uses a separate port: sixteen lines on port1, in the same sort order as the
            // input list.
            builder.SetValue(model, DAQmxSymbols.DOLines, new string[]{ "port1/line0","port1/line1","port1/line10","port1/line11","port1/line12","port1/line13","port1/line14","port1/line15","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port1/line8","port1/line9" });
            builder.SetValue(model, DAQmxSymbols.DOPorts, new string[]{ "port1" });
            builder.SetValue(model, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(model, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is marked as unsupported, unlike the USB device items in this
            // document.
            builder.SetValue(model, DiscoverySymbols.SupportsSelfCalibration, false);
			// The slot qualified name refers to CompactDAQDefinition, the same type named in the
			// WithModuleMetadata attribute on this class.
			helper.AddModuleConnector(model, new SlotConnectorInfo("cSeries", "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
			// Adds one accessory slot, "Connector0", at index 0, whose list holds the single entry
			// "37-Pin TB".
			helper.AddAccessorySlot(model, "Connector0", 0, new List<string>(){"37-Pin TB"}, LocalizedStrings.Connector0);

            //Add FPGA look-alikes for DAQmx-defined FPGA functionality
            CSeriesFpgaSdHelper helperFpga = new CSeriesFpgaSdHelper(builder);
            // The helper receives the model and "NI_9375" as its key. Whether any content is added
            // is decided inside that helper.
            helperFpga.ConditionalAddFpgaContent(model, "NI_9375", LocalizedStrings.CSeriesDigitalModule);
        }
    }
}
