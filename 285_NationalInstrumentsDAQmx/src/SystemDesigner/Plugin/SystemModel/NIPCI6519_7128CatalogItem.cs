/*
 * Builds the catalog description of a second PCI digital I/O device, laid out the same way as the
 * PCI-6518 item. Attributes supply licensing, physical-only detection and the hardware identifier,
 * and Build creates a root of the digital I/O PCI module kind through the module helper. Inputs
 * occupy port0 and port1, outputs occupy port2 and port3, and the sixteen output lines each get a
 * Low power-up state through two parallel arrays. It differs from the PCI-6518 item in setting a
 * Soft reset mode taken from ResetModes rather than from SupportedDeviceResetModes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Pxi.SystemModel;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// A catalog item that describes a physical digital I/O device.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new [] { LicenseIdentifiers.LabVIEW, LicenseIdentifiers.ProtectedDaqMx })]
    [ExportItemToCatalog(typeof(NIPCI6519_7128CatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    [WithHardwareDetectionMetadata(HardwareDetection.PhysicalOnly)]
    [WithHardwareIdentifierMetadata(1, 4243, DeviceIds.NIPCI6519_7128)]
    public class NIPCI6519_7128CatalogItem : ICatalogItemExport<DigitalIOPCIModuleKind>
    {                                           
        /// <summary>
        /// The NIPCI6519_7128 type name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6519_7128", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // NIPCI6519_7128
            var item = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(
                kind: DigitalIOPCIModuleKind.Name, 
                description: LocalizedStrings.DigitalIODevice, 
                name: "NIPCI6519_7128",
                hardwareId: null,
                scpiDriverId: ModuleAbstractionInstrumentDriverIdentifiers.DAQmx);
            // Offers only the digital input and output front panels. No analog or counter channel
            // properties are set on this item.
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels,
                new string[]
                {
                    "NationalInstruments.InstrumentFramework.DigitalInput",
                    "NationalInstruments.InstrumentFramework.DigitalOutput"
                });
            // Sixteen input lines, eight on port0 and eight on port1, in ascending port and line
            // order.
            builder.SetValue(item, DAQmxSymbols.DILines, new string[]
                {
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
                    "port1/line7"
                });
            // The port list is independent of the line list: port0_16 is a name in its own right
            // and must be edited here by hand if the ports change.
            builder.SetValue(item, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port1" });
            // Output lines use port2 and port3, so they share no names with the input lines above.
            builder.SetValue(item, DAQmxSymbols.DOLines, new string[]
                {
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
                    "port3/line7"
                });
            // Output port names follow the same pattern as the inputs, with port2_16 between the
            // two eight-line ports.
            builder.SetValue(item, DAQmxSymbols.DOPorts, new string[] { "port2", "port2_16", "port3" });
            // These are the lines whose power-up state can be set; the list matches the DOLines
            // entries in the same order, so input lines get no power-up state.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStateLines, new string[]
                {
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
                    "port3/line7"
                });
            // One Low state for each of the sixteen lines above, matched by position. A change in
            // line count must be mirrored here to keep the arrays the same length.
            builder.SetValue(item, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]
                {
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low,
                    DigitalPowerUpStatesEnum.Low
                });
            // Marks the power-up line and state properties set above as applying to this device.
            builder.SetValue(item, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // The reset mode comes from ResetModes.Soft cast to int, where the PCI-6518 item casts
            // from SupportedDeviceResetModes.ReinitializeHardware.
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes,
                (int)ResetModes.Soft);
            // The self-test setting is the same bare value 1 that the other device items in this
            // folder pass.
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes,
                1);
            // Self-calibration is marked unsupported, as on the PCI-6518 item.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, false);
        }
    }
}
