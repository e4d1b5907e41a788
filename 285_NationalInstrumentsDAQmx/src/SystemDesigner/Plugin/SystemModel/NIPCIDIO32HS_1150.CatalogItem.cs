/*
 * Describes a digital I/O module for a catalog. Build creates a module root one slot wide through
 * the builder's module helper, then writes several values onto that root. These are the two
 * supported soft front panels, the input and output line lists, the input and output port lists,
 * and three discovery values. Every value is written to the returned root, so creation must run
 * first.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The NIPCIDIO32HS_1150 Module Catalog Item
	/// </summary>
    [PartMetadata("LicenseIdentifier", new object[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectionModule)]
    [ExportItemToCatalog(typeof(NIPCIDIO32HS_1150CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 4243, 4432)]
    public class NIPCIDIO32HS_1150CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        /// <summary>
        /// Gets the part name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCIDIO32HS_1150", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary> Builds this instance. </summary>
        /// <param name="builder">The interface for adding systax to the node.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The part name literal matches the local name of the Name field. numberOfSlotsTaken
            // is 1, and no identifier is given.
            var modelRoot = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(
                DigitalIOPCIModuleKind.Name,
                LocalizedStrings.DigitalIODevice,
                "NIPCIDIO32HS_1150",
                identifier: null,
                numberOfSlotsTaken: 1);

            // Two soft front panels are listed, one for digital input and one for digital output.
            builder.SetValue(
			    modelRoot,
			    NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels,
			    new[] { @"NationalInstruments.InstrumentFramework.DigitalInput", @"NationalInstruments.InstrumentFramework.DigitalOutput" });

            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.DILines,
			    new [] {
			@"port0/line0",
			@"port0/line1",
			@"port0/line2",
			@"port0/line3",
			@"port0/line4",
			@"port0/line5",
			@"port0/line6",
			@"port0/line7",
			@"port1/line0",
			@"port1/line1",
			@"port1/line2",
			@"port1/line3",
			@"port1/line4",
			@"port1/line5",
			@"port1/line6",
			@"port1/line7",
			@"port2/line0",
			@"port2/line1",
			@"port2/line2",
			@"port2/line3",
			@"port2/line4",
			@"port2/line5",
			@"port2/line6",
			@"port2/line7",
			@"port3/line0",
			@"port3/line1",
			@"port3/line2",
			@"port3/line3",
			@"port3/line4",
			@"port3/line5",
			@"port3/line6",
			@"port3/line7",
			@"port4/line0",
			@"port4/line1",
			@"port4/line2",
			@"port4/line3"
		});

            // The input port list has nine names, including the combined entries port0_16,
            // port0_32 and port2_16, and is identical to the output port list below.
            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.DIPorts,
			    new [] {
			@"port0",
			@"port0_16",
			@"port0_32",
			@"port1",
			@"port2",
			@"port2_16",
			@"port3",
			@"port4",
			@"port5"
		});
        
            
            // The output line list also has 36 entries, built from the same 32 lines on ports 0 to
            // 3. Its last four lines are on port5, whereas the input list's last four are on
            // port4.
            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.DOLines,
			    new [] {
			@"port0/line0",
			@"port0/line1",
			@"port0/line2",
			@"port0/line3",
			@"port0/line4",
			@"port0/line5",
			@"port0/line6",
			@"port0/line7",
			@"port1/line0",
			@"port1/line1",
			@"port1/line2",
			@"port1/line3",
			@"port1/line4",
			@"port1/line5",
			@"port1/line6",
			@"port1/line7",
			@"port2/line0",
			@"port2/line1",
			@"port2/line2",
			@"port2/line3",
			@"port2/line4",
			@"port2/line5",
			@"port2/line6",
			@"port2/line7",
			@"port3/line0",
			@"port3/line1",
			@"port3/line2",
			@"port3/line3",
			@"port3/line4",
			@"port3/line5",
			@"port3/line6",
			@"port3/line7",
			@"port5/line0",
			@"port5/line1",
			@"port5/line2",
			@"port5/line3"
		});

            builder.SetValue(
			    modelRoot,
			    DAQmxSymbols.DOPorts,
			    new [] {
			@"port0",
			@"port0_16",
			@"port0_32",
			@"port1",
			@"port2",
			@"port2_16",
			@"port3",
			@"port4",
			@"port5"
		});

            // The module records 1 for reset modes and 1 for self-test modes, where the accessory
            // items record 0, and self-calibration is false.
            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportedResetModes,
			    1);

            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportedSelfTestModes,
			    1);

            builder.SetValue(
			    modelRoot,
			    DiscoverySymbols.SupportsSelfCalibration,
			    false);
        }
    }
}
