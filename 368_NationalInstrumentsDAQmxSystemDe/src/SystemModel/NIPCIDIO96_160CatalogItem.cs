/*
 * Exports a catalog item that describes a digital I/O PCI device and marks it as requiring
 * hardware detection. Build creates the root module process through the module high-level helper,
 * then writes fixed capability values onto it through the same builder. Those values are the
 * supported soft front panels, identical digital input and digital output line and port lists, and
 * discovery flags for reset, self-test and self-calibration. Nothing is read back or computed:
 * every value is a literal, so these lists are the whole description the catalog holds for this
 * hardware.
 */
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Specifies an item in the catalog based on the PCI-DIO-96 hardware.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPCIDIO96_160CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[PartMetadata("LicenseIdentifier","{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[WithHardwareIdentifierMetadata(1, 4243, 352)]
    [WithHardwareDetectionMetadata(HardwareDetection.Required)]
    public class NIPCIDIO96_160CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
	{
		/// <summary>
		/// The specified Name.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPCIDIO96_160",
			"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <summary>
        /// Builds the NIPCIDIO96_160 instance.
        /// </summary>
        /// <param name="builder"></param>
        public void Build(ICatalogItemBuilder builder)
		{
			// Every later SetValue targets the process returned here, so this call must come
			// first; the type name passed in matches the local name of the exported Name.
			var moduleProcess = builder.GetHighLevelHelper<IModuleHighLevelHelper>()
                .CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIDIO96_160", null, 1);

            // Lists one digital input panel and one digital output panel, matching the input and
            // output lists set below.
            builder.SetValue(
                moduleProcess,
                SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new List<string>
                {
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });

            // Holds 96 entries: eight lines, line0 to line7, for each of the twelve ports port0 to
            // port11. Ports are in string order, so port10 and port11 follow port1 and come before
            // port2; keep this list aligned with the output line list below, which uses the same
            // order.
            builder.SetValue(
                moduleProcess,
                DAQmxSymbols.DILines,
                new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                    "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5",
                    "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4",
                    "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3",
                    "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2",
                    "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1",
                    "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1",
                    "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1",
                    "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1",
                    "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1",
                    "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1",
                    "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1",
                    "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7" });

            // Nineteen names: the twelve plain ports plus port0_16, port3_16, port6_16, port9_16,
            // port0_32, port4_32 and port8_32, all in string order.
            builder.SetValue(
                moduleProcess,
                DAQmxSymbols.DIPorts,
                new List<string> { "port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4",
                    "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16" });

			// Same 96 entries in the same order as the input line list, so every line is listed as
			// usable in both directions; a change to one list is not carried over to the other.
			builder.SetValue(
				moduleProcess,
				DAQmxSymbols.DOLines,
                new List<string> { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5",
                        "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3",
                        "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1",
                        "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7",
                        "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5",
                        "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3",
                        "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1",
                        "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7",
                        "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5",
                        "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3",
                        "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1",
                        "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7",
                        "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5",
                        "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3",
                        "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1",
                        "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7" });


			// A copy of the input port list, with all nineteen names in the same order.
			builder.SetValue(
				moduleProcess,
				DAQmxSymbols.DOPorts,
                new List<string> { "port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4",
                    "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16" });

            // The discovery capability values are plain literals, and these two integers are
            // passed unchanged to their symbols.
            builder.SetValue(moduleProcess, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue(moduleProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
			// Declares that self-calibration is not supported for this device.
			builder.SetValue(moduleProcess, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}
