/*
 * Builds the catalog model of a PXI digital I/O module. The class attributes export it publicly to
 * the catalog with license, hardware identifier, connection-monitoring detection and PXI hybrid
 * connector metadata. Build gets a module helper, creates one root process of
 * DigitalIOPXIModuleKind, and writes every setting onto that root through the builder: soft front
 * panels, DAQmx digital input and output lines and ports, power-up state, and reset, self-test and
 * self-calibration support. It then attaches the PXI slot connector. Because every SetValue
 * targets the root, CreateRoot must run before any of them.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the catalog item which models the PXIe 6535 module.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec6535_72F7C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 4243, 1928840388)]
    [WithHardwareDetectionMetadata(HardwareDetection.MonitorConnections)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
	public class JalmeTec6535_72F7C4C4CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        /// <summary>
        /// Defines the public qualified name for this item.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec6535_72F7C4C4", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Implements the CatalogItem.Build method to model this item.
        /// </summary>
        /// <param name="builder">The builder to use when adding subprocesses.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The module helper provides both CreateRoot and AddModuleConnector, so the same
            // instance is used at the start and at the end of Build.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The returned root is the single process that every later SetValue call and the final
            // connector attach to.
            var deviceRoot = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, Name.LocalName, null, 1);

			//Configure digital lines.
			builder.SetValue(deviceRoot, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] { "NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput" });
			builder.SetValue(deviceRoot, DAQmxSymbols.DILines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
			// Besides the five plain ports, the list also has the combined names port0_16,
			// port0_32 and port2_16, for 8 entries in all.
			builder.SetValue(deviceRoot, DAQmxSymbols.DIPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
			// This holds the same 38 line names as the input list, so every line can be used for
			// output as well as for input.
			builder.SetValue(deviceRoot, DAQmxSymbols.DOLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
			// This matches the input port list entry for entry, including the combined port names.
			builder.SetValue(deviceRoot, DAQmxSymbols.DOPorts, new string[] { "port0", "port0_16", "port0_32", "port1", "port2", "port2_16", "port3", "port4" });
            // The power-up lines repeat the same 38 names, so every digital line takes part in
            // power-up state configuration.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLines, new string[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port1/line4", "port1/line5", "port1/line6", "port1/line7", "port2/line0", "port2/line1", "port2/line2", "port2/line3", "port2/line4", "port2/line5", "port2/line6", "port2/line7", "port3/line0", "port3/line1", "port3/line2", "port3/line3", "port3/line4", "port3/line5", "port3/line6", "port3/line7", "port4/line0", "port4/line1", "port4/line2", "port4/line3", "port4/line4", "port4/line5" });
            // The logic family is fixed at the 3.3 V value rather than left for the user to
            // choose.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStateLogicFamily, DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            // Every entry is Tristate. Together with the logic family set just before, this fixes
            // the power-up configuration for the lines listed in DigitalPowerUpStateLines.
            builder.SetValue(deviceRoot, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[] { DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate, DigitalPowerUpStatesEnum.Tristate });
            // This flag, and the one on the next line, mark as supported the two power-up features
            // whose values are set above.
            builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, true);
            builder.SetValue(deviceRoot, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);

			//Configure supported device configuration and self test.
			var supportedDeviceServices = 1;
			// The same supportedDeviceServices value is written for both reset modes and self-test
			// modes. Changing the variable changes both settings.
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, supportedDeviceServices);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, supportedDeviceServices);
			// Self-calibration is declared unsupported, unlike reset and self-test.
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, false);

            //Add module connector
			highLevelHelper.AddModuleConnector(deviceRoot, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
    }
}
