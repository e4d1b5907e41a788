/*
 * Describes a PXI digital module with both input and output lines, as a public catalog item. Class
 * attributes add hardware identifier, license and discoverable metadata, plus module metadata that
 * refers to the hybrid connector catalog item. Build creates a root process through the module
 * high-level helper and stores the input, output, power-up and discovery properties on it. It
 * finishes by adding a slot connector to the same root. The helper is kept in a local because
 * Build uses it twice, first for the root and last for the connector.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NIPXI6515_70C9CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(1, 4243, 28873)]
	[PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1)]
	[WithHardwareDetectionMetadata( HardwareDetection.Discoverable )]
	public class NIPXI6515_70C9CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
	{
		// The local name matches the identifier given to CreateRoot below. Build does not read it.
		public static readonly XName Name = XName.Get("NIPXI6515_70C9", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// Stored in a local because the connector is added through the same helper after all
			// properties are set.
			var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess root = highLevelHelper.CreateRoot(DigitalIOPXIModuleKind.Name,LocalizedStrings.PXIDigitalIOModule,"NIPXI6515_70C9");
			// Lists both the input and the output panel, since this item declares lines in both
			// directions.
			builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels,new string[]{"NationalInstruments.InstrumentFramework.DigitalInput", "NationalInstruments.InstrumentFramework.DigitalOutput"});

			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DILines, new string[]{"port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7","port1/line0","port1/line1","port1/line2","port1/line3","port1/line4","port1/line5","port1/line6","port1/line7","port2/line0","port2/line1","port2/line2","port2/line3","port2/line4","port2/line5","port2/line6","port2/line7","port3/line0","port3/line1","port3/line2","port3/line3","port3/line4","port3/line5","port3/line6","port3/line7"});
			// Five names: ports 0 to 3 plus port0_32.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DIPorts, new string[]{"port0","port0_32","port1","port2","port3"});
			// The 32 output paths sit on ports 4 to 7, so no line appears in both the input and
			// the output lists.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOLines, new string[]{"port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5","port4/line6","port4/line7","port5/line0","port5/line1","port5/line2","port5/line3","port5/line4","port5/line5","port5/line6","port5/line7","port6/line0","port6/line1","port6/line2","port6/line3","port6/line4","port6/line5","port6/line6","port6/line7","port7/line0","port7/line1","port7/line2","port7/line3","port7/line4","port7/line5","port7/line6","port7/line7"});
			// Five names: ports 4 to 7 plus port4_32.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DOPorts, new string[]{"port4","port4_32","port5","port6","port7"});
			// Lists only the output lines of ports 4 to 7. The input lines on ports 0 to 3
			// therefore get no power-up state.
			builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.DigitalPowerUpStateLines, new string[]{"port4/line0","port4/line1","port4/line2","port4/line3","port4/line4","port4/line5","port4/line6","port4/line7","port5/line0","port5/line1","port5/line2","port5/line3","port5/line4","port5/line5","port5/line6","port5/line7","port6/line0","port6/line1","port6/line2","port6/line3","port6/line4","port6/line5","port6/line6","port6/line7","port7/line0","port7/line1","port7/line2","port7/line3","port7/line4","port7/line5","port7/line6","port7/line7"});
			// All Low. Each entry matches the line at the same index in the list above.
			builder.SetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(root, DAQmxSymbols.DigitalPowerUpStates, new DigitalPowerUpStatesEnum[]{DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low,DigitalPowerUpStatesEnum.Low});
			builder.SetValue<bool>(root, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
			// Reset and self-test modes are both stored as the integer 1, and self-calibration is
			// marked unsupported.
			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 1);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 1);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
			// Runs last, after the root has all its properties. The braced string form converts to
			// an XName with a namespace and a local name, and "PXI" is passed as the first
			// connector argument.
			highLevelHelper.AddModuleConnector(root,new SlotConnectorInfo("PXI",(XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
		}
	}
}
