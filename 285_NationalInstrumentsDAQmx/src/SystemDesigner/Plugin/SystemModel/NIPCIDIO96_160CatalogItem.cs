/*
 * Registers a digital I/O PCI module in the catalog. Build creates its root item and fills it with
 * the soft front panels it supports, its input and output line and port names, and its reset,
 * self-test and self-calibration support. Every value is a fixed literal written through the
 * builder, and nothing is read back or computed. Unlike the accessory entries, this class sets no
 * accessory metadata and passes the zero value of HardwareDetection.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPCIDIO96_160CatalogItem))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x0160)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [PartMetadata("LicenseIdentifier", new[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCIDIO96_160CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {
        // Its local part matches the identifier passed to CreateRoot in Build; keep the two in
        // step.
        public static readonly XName Name = XName.Get("NIPCIDIO96_160", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses the module helper, not the accessory helper, with the DigitalIOPCIModuleKind
            // name and the digital I/O label; the null and 1 arguments are passed as they stand.
            var module = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(DigitalIOPCIModuleKind.Name, LocalizedStrings.DigitalIODevice, "NIPCIDIO96_160", null, 1);
            
            // The explicit IEnumerable<string> type argument makes SetValue store the value under
            // that interface type; without it, T would be inferred as string[].
            builder.SetValue<IEnumerable<string>>(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
                        	        
	    // Lists 96 line names, line0 to line7 for each of twelve ports numbered 0 to 11. They are
	    // sorted as strings, so port10 and port11 come right after port1; for example, index 16 is
	    // port10/line0.
	    builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DILines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
   	// Nineteen port names: the twelve plain ports plus seven suffixed entries, in the same string
   	// order as the lines.
   	builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DIPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16"});

	// This is the same list as DILines, so input and output expose the same 96 lines; change both
	// if one changes.
	builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOLines, new [] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
	// The same nineteen names as DIPorts.
	builder.SetValue<IReadOnlyList<string>>(module, DAQmxSymbols.DOPorts, new [] {"port0", "port0_16", "port0_32", "port1", "port10", "port11", "port2", "port3", "port3_16", "port4", "port4_32", "port5", "port6", "port6_16", "port7", "port8", "port8_32", "port9", "port9_16"});

            // Stored as the int literal 1 rather than as a member of SupportedDeviceResetModes,
            // which this file does not alias.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            // The same literal 1 is used for self-test support.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
