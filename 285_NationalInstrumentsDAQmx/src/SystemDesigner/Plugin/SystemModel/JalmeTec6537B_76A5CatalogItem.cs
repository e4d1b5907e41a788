/*
 * Describes one PXI digital I/O module for a catalog, with the same property set as the 6536B item
 * and a different hardware identifier. Attributes supply license, identifier, detection and module
 * slot metadata. Build creates the root through the module helper, then writes soft front panel
 * identifiers, digital line and port names, and power-up support. Discovery settings and a PXI
 * hybrid slot connector come last. Each SetValue needs the node returned by CreateRoot, so that
 * call comes first.
 */
using NationalInstruments.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using System.Security.Permissions;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Only the last hardware identifier value, 0x76A5, differs from the 6536B item, and that value
    /// also ends the class name.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec6537B_76A5CatalogItem), AccessModifier = default(CatalogAccessModifier))]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x76A5)]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class JalmeTec6537B_76A5CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root's third argument matches the local part of Name below, and the trailing
            // null and 1 are passed as they stand.
            var product = moduleHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "JalmeTec6537B_76A5", null, 1);

            builder.SetValue(product, NationalInstruments.SoftFrontPanel.SystemModel.SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]{"NationalInstruments.InstrumentFramework.DigitalInput",
"NationalInstruments.InstrumentFramework.DigitalOutput"}
        );
            builder.SetValue(product,
                        DAQmxSymbols.DILines, new string[]{
            "port0/line0",
"port0/line1",
"port0/line2",
"port0/line3",
"port0/line4",
"port0/line5",
"port0/line6",
"port0/line7",
"port1/line0",
"port1/line1",
"port1/line2",
"port1/line3",
"port1/line4",
"port1/line5",
"port1/line6",
"port1/line7",
"port2/line0",
"port2/line1",
"port2/line2",
"port2/line3",
"port2/line4",
"port2/line5",
"port2/line6",
"port2/line7",
"port3/line0",
"port3/line1",
"port3/line2",
"port3/line3",
"port3/line4",
"port3/line5",
"port3/line6",
"port3/line7",
"port4/line0",
"port4/line1",
"port4/line2",
"port4/line3",
"port4/line4",
"port4/line5"});
            // These eight port names include port0_16, port0_32 and port2_16 alongside port0 to
            // port4, and the output port list below repeats them.
            builder.SetValue(product,
                        DAQmxSymbols.DIPorts, new string[]{
            "port0",
"port0_16",
"port0_32",
"port1",
"port2",
"port2_16",
"port3",
"port4"});
            builder.SetValue(product,
                        DAQmxSymbols.DOLines, new string[]{
            "port0/line0",
"port0/line1",
"port0/line2",
"port0/line3",
"port0/line4",
"port0/line5",
"port0/line6",
"port0/line7",
"port1/line0",
"port1/line1",
"port1/line2",
"port1/line3",
"port1/line4",
"port1/line5",
"port1/line6",
"port1/line7",
"port2/line0",
"port2/line1",
"port2/line2",
"port2/line3",
"port2/line4",
"port2/line5",
"port2/line6",
"port2/line7",
"port3/line0",
"port3/line1",
"port3/line2",
"port3/line3",
"port3/line4",
"port3/line5",
"port3/line6",
"port3/line7",
"port4/line0",
"port4/line1",
"port4/line2",
"port4/line3",
"port4/line4",
"port4/line5"});
            builder.SetValue(product,
                        DAQmxSymbols.DOPorts, new string[]{
            "port0",
"port0_16",
"port0_32",
"port1",
"port2",
"port2_16",
"port3",
"port4"});
            builder.SetValue(product,
                        DAQmxSymbols.DigitalPowerUpStateLines, new string[]{
            "port0/line0",
"port0/line1",
"port0/line2",
"port0/line3",
"port0/line4",
"port0/line5",
"port0/line6",
"port0/line7",
"port1/line0",
"port1/line1",
"port1/line2",
"port1/line3",
"port1/line4",
"port1/line5",
"port1/line6",
"port1/line7",
"port2/line0",
"port2/line1",
"port2/line2",
"port2/line3",
"port2/line4",
"port2/line5",
"port2/line6",
"port2/line7",
"port3/line0",
"port3/line1",
"port3/line2",
"port3/line3",
"port3/line4",
"port3/line5",
"port3/line6",
"port3/line7",
"port4/line0",
"port4/line1",
"port4/line2",
"port4/line3",
"port4/line4",
"port4/line5"});
            builder.SetValue(product,
                        DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // There is one Tristate entry for each of the 38 names in DigitalPowerUpStateLines, so
            // a line added to that list needs a matching entry here to keep the lengths equal.
            builder.SetValue(product,
                        DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{
            DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate,
DigitalPowerUpStatesEnum.Tristate});
            // Both flags are true, matching the power-up lines, logic family and states set above.
            builder.SetValue(product,
                        DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(product,
                        DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Reset and self-test modes are set to 1 and self-calibration to false, the same as
            // the 6536B and USB device items.
            builder.SetValue(product,
                        DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(product,
                        DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(product,
                        DiscoverySymbols.SupportsSelfCalibration, false);

            // module connectors and links
            moduleHelper.AddModuleConnector(product, new NationalInstruments.SystemModel.SlotConnectorInfo("PXI",
        "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }

        // The local part repeats the CreateRoot string, and the namespace is the one shared by the
        // other items here.
        public static readonly XName Name = XName.Get("JalmeTec6537B_76A5", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
