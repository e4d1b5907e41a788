/*
 * Registers a catalog item for a four-channel analog input PXIe module. The attributes on the
 * class supply its export, license, PCI/PXI hardware identifier and slot metadata, and they switch
 * hardware detection off. When the catalog calls Build, it gets the module helper and creates the
 * root element. It then stores the module's channel, soft front panel and discovery capabilities
 * on that root as symbol values, and finally attaches a PXIe peripheral slot connector. The static
 * Name field holds the qualified name the item is known by.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes the PXIe-4464 product.
	/// </summary>
	[PartMetadata("LicenseIdentifier",
		new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(DorlaNoCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(
		HardwareIdentifier.PciPxiBusType, 0x1093, 0x7711C4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class DorlaNoCatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
	{
		/// <summary>
		/// Qualified XName for this catalog item.
		/// </summary>
		public static readonly XName Name =
			XName.Get("DorlaNo", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			// The helper creates the root and adds the connector, while plain values go straight
			// through builder.
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The root must exist before any SetValue call, since each call targets it. The last
			// argument repeats the local name of Name as a literal, so changing one does not
			// change the other.
			var root = helper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXISoundAndVibrationModule, "DorlaNo");
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.AnalogInput" });
			// Four analog input channels, ai0 to ai3, which pair with the single analog input
			// front panel set above.
			builder.SetValue(root, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3" });
			// The enum member is cast, so the symbol holds its int value rather than the enum
			// type.
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Full);
			// Of the modules described here, only this one declares self-calibration as supported.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

			// This is added last, after all values are set, and the connector type is given as a
			// namespace-qualified name string in braces notation.
			helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}
}
