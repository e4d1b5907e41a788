/*
 * Builds the toolbox catalog entry for a PXI digital I/O module. The class attributes register it
 * with the catalog, tie it to two license identifiers and a hardware identifier triple, turn
 * hardware detection off, and declare one PXI hybrid slot connector. Build then creates the module
 * root and sets every trait on it: soft front panels, digital input and output lines and ports,
 * power-up line states, and reset, self-test and calibration support. Last, it attaches the PXI
 * slot connector so the module can sit in a chassis.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DataManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement.Filter;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    // These exports will declare all of the available product codes with which the JalmeTec6536B_76A4CatalogItem will
    // be added to the toolbox, in addition to registering all other metadata necessary to make the plugin
    // fully functional (e.g. panels in MAX, System Browser, DeviceSupport, etc).  The details of these exports are
    // described below.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    // The name of the exported CIE.
    [ExportItemToCatalog(typeof(JalmeTec6536B_76A4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30372)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6536B_76A4CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        // Qualified XML name of this catalog item, pairing the item's local name with the plugin's
        // system model namespace; the same local name string is also passed to CreateRoot in
        // Build.
        public static readonly XName Name = XName.Get("JalmeTec6536B_76A4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Every SetValue call and the final AddModuleConnector call act on the process returned by
        // CreateRoot, so the root must be created before any of them run.
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper comes from the builder passed in, and the same instance both
            // creates the root and adds the slot connector at the end.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the JalmeTec6536B_76A4CatalogItem.  The first parameter is the PXIModuleKind that
            // the toolbox item creates.  This must not be NULL.
            IProcess newDevice = moduleHighLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "JalmeTec6536B_76A4");

            // Define the traits supported by this SFP module.
            // This type is supported by the digital input/output soft front panel
            builder.SetValue(newDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
            // DigitalIO lines and ports.
            builder.SetValue(newDevice, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // The line list above has 38 entries: ports 0 to 3 give eight lines each and port4
            // gives only line0 to line5, so 4 × 8 + 6 = 38. The port list has eight names and
            // carries port0_16, port0_32 and port2_16 besides port0 to port4, so it is not simply
            // one entry per port prefix found in the line list.
            builder.SetValue(newDevice, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // Output lines repeat the input line list entry for entry, so each of the 38 lines is
            // offered both as input and as output; a line added to one list would need adding to
            // the other to keep them matching.
            builder.SetValue(newDevice, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // Output ports likewise repeat the eight input port names, including the port0_16,
            // port0_32 and port2_16 entries.
            builder.SetValue(newDevice, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // The power-up line list is the same 38 lines in the same order as the input and
            // output lists.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // One logic family value is set for the whole module rather than per line, so it
            // covers every line listed for power-up states.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // The states array gives one Tristate entry per power-up line, so its length and order
            // should track the power-up line list when lines are added or removed.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Both support flags are set to true, matching the power-up lines, logic family and
            // states supplied just above.
            builder.SetValue(newDevice, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(newDevice, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Defines features supported by this device
            // 0 -> None, 1 -> Basic Reset
            builder.SetValue(newDevice, DiscoverySymbols.SupportedResetModes, 1);
            // 0 -> None, 1 -> Basic Self-Test
            builder.SetValue(newDevice, DiscoverySymbols.SupportedSelfTestModes, 1);
            // True -> Supports self-calibration
            builder.SetValue(newDevice, DiscoverySymbols.SupportsSelfCalibration, false);

            // Add the PXI connector to allow installation into a chassis
            moduleHighLevelHelper.AddModuleConnector(newDevice, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
