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
    // These exports will declare all of the available product codes with which the JalmeTec6537B_76A5CatalogItem will
    // be added to the toolbox, in addition to registering all other metadata necessary to make the plugin
    // fully functional (e.g. panels in MAX, System Browser, DeviceSupport, etc).  The details of these exports are
    // described below.
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    // The name of the exported CIE.
    [ExportItemToCatalog(typeof(JalmeTec6537B_76A5CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareIdentifierMetadata(1, 4243, 30373)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6537B_76A5CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        // Qualified name of this catalog item. The local part matches the identifier string given
        // to CreateRoot in Build, so rename both together.
        public static readonly XName Name = XName.Get("JalmeTec6537B_76A5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        // Fills in the catalog entry for this digital I/O module. It uses the same line, port and
        // power-up layout as the JalmeTec6536B_76A4 item, so a change here likely needs mirroring
        // there.
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper has to exist before CreateRoot, since all of the following SetValue calls
            // use the process it returns.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create the JalmeTec6537B_76A5CatalogItem.  The first parameter is the PXIModuleKind that
            // the toolbox item creates.  This must not be NULL.
            IProcess newDevice = moduleHighLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "JalmeTec6537B_76A5");

            // Define the traits supported by this SFP module.
            // This type is supported by the digital input/output soft front panel
            builder.SetValue(newDevice, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });

            // DigitalIO lines and ports.
            builder.SetValue(newDevice, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // The port list includes the combined ports port0_16, port0_32 and port2_16 alongside
            // port0 to port4. Keep it equal to DOPorts.
            builder.SetValue(newDevice, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // Output lines. This is the same 38 names as DILines: 8 lines on each of ports 0 to 3
            // gives 32, and port4 lines 0 to 5 adds 6.
            builder.SetValue(newDevice, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // Mirrors DIPorts entry for entry.
            builder.SetValue(newDevice, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // These lines pair by index with DigitalPowerUpStates below. Both arrays must stay at
            // 38 entries and in the same order.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // All lines use the 3.3 V logic family. This takes effect together with
            // IsDigitalPowerUpStateLogicFamilySupported being true.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // There are 38 states, one per entry of DigitalPowerUpStateLines and matched by
            // position, so every line starts tristated. Resize both arrays together.
            builder.SetValue(newDevice, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // Turns on the logic-family setting declared above.
            builder.SetValue(newDevice, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            // Turns on the per-line power-up states declared above.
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
