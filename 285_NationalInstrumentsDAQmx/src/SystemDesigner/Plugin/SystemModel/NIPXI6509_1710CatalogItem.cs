/*
 * Describes one PXI digital I/O module as a catalog entry. Build creates the root process via the
 * module helper and sets digital input and output lines and ports. It also sets a power-up line
 * list, a matching state array and a support flag, plus discovery capabilities, and finally
 * attaches a PXI slot connector. The class metadata points at PxiHybridConnectorCatalogItem, and
 * the closing AddModuleConnector call names a PxiHybridConnector type by qualified XML name. All
 * values are fixed literals.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Description for Catalog Item NIPXI6509_1710
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6509_1710CatalogItem),AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1,0x1093, 0x1710)]
    [WithHardwareDetectionMetadata(HardwareDetection.ConnectionDependent)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
    public class NIPXI6509_1710CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>
        /// The xml element name of the Catalog item
        /// </summary>
        public static readonly XName Name = XName.Get(DigitalIOPXIModuleKind.NIPXI6509_1710, "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        /// <summary>
        /// Builds the Catalog item
        /// </summary>
        /// <param name="builder">Catalog builder helper</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper comes from the same builder that receives the SetValue calls, so
            // module-level calls and property values land on one catalog item.
            var hardware = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Creates the root process that every later call in this method targets, so it must
            // come first. The display name comes from LocalizedStrings.PXIDigitalIOModule, and the
            // model constant from DigitalIOPXIModuleKind.
            IProcess process = hardware.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, DigitalIOPXIModuleKind.NIPXI6509_1710);
            // Only the digital input and output front panels are offered, matching the absence of
            // analog and counter channel lists.
            builder.SetValue(process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new []{ "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // Lists 96 lines, eight per port for port0 to port11, ordered as strings sort: port0,
            // port1, port10, port11, then port2 to port9. The output list below holds the same
            // names in the same order.
            builder.SetValue(process, DAQmxSymbols.DILines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7","port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7","port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7","port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7","port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7","port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7","port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7","port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7","port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
            // Holds fifteen port names: the twelve single ports in the same string order, plus
            // port0_32, port4_32 and port8_32. Those three have no per-line entries in any line
            // list.
            builder.SetValue(process, DAQmxSymbols.DIPorts, new[] {"port0", "port0_32", "port1", "port10", "port11", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7", "port8", "port8_32", "port9"});
            builder.SetValue(process, DAQmxSymbols.DOLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7","port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7","port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7","port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7","port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7","port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7","port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7","port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7","port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7","port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7","port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7","port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7"});
            // Identical to the input port list, so input and output expose the same set of ports.
            builder.SetValue(process, DAQmxSymbols.DOPorts, new[] {"port0", "port0_32", "port1", "port10", "port11", "port2", "port3", "port4", "port4_32", "port5", "port6", "port7", "port8", "port8_32", "port9"});
            // Holds the same 96 lines as the input and output lists, but ordered by numeric port,
            // port0 through port11. Position k here therefore does not name the same line as
            // position k in DILines or DOLines. For example, index 16 is port2/line0 here but
            // port10/line0 there, because indices 0 to 7 and 8 to 15 cover port0 and port1 in both
            // lists.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStateLines, new[] {"port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5", "port4/line6", "port4/line7", "port5/line0", "port5/line1", "port5/line2", "port5/line3", "port5/line4", "port5/line5", "port5/line6", "port5/line7", "port6/line0", "port6/line1", "port6/line2", "port6/line3", "port6/line4", "port6/line5", "port6/line6", "port6/line7", "port7/line0", "port7/line1", "port7/line2", "port7/line3", "port7/line4", "port7/line5", "port7/line6", "port7/line7", "port8/line0", "port8/line1", "port8/line2", "port8/line3", "port8/line4", "port8/line5", "port8/line6", "port8/line7", "port9/line0", "port9/line1", "port9/line2", "port9/line3", "port9/line4", "port9/line5", "port9/line6", "port9/line7", "port10/line0", "port10/line1", "port10/line2", "port10/line3", "port10/line4", "port10/line5", "port10/line6", "port10/line7", "port11/line0", "port11/line1", "port11/line2", "port11/line3", "port11/line4", "port11/line5", "port11/line6", "port11/line7"});
            // Every entry in this literal array is DigitalPowerUpStatesEnum.Low, written out one
            // by one. It is set right after the power-up line list and before the flag that marks
            // power-up states as supported.
            builder.SetValue(process, DAQmxSymbols.DigitalPowerUpStates, new[]{DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low});
            // Declares power-up state configuration supported for this model, which the two
            // power-up arrays above describe. The PCI digital entry sets neither the arrays nor
            // this flag.
            builder.SetValue(process, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are each set to 1 and self-calibration to false, the same
            // discovery values as the PCI digital entry.
            builder.SetValue(process, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(process, DiscoverySymbols.SupportsSelfCalibration, false);
            // Attaches a module connector of kind PXI whose target is the PxiHybridConnector type,
            // given by its qualified XML name. This is the same connector type named through
            // PxiHybridConnectorCatalogItem in the class metadata, so renaming either side means
            // updating the other.
            hardware.AddModuleConnector(process, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
