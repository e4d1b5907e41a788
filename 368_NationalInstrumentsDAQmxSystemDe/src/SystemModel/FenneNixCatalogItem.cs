/*
 * Registers a catalog item for a two-output PXIe amplifier module, with the same export, license,
 * hardware identifier, slot and detection attributes as the other module items. Build gets the
 * module helper and creates the root. It then records two analog output channels and the reset,
 * self-test and self-calibration capabilities, and adds the PXIe slot connector. No soft front
 * panel list is set, so this item gives its root no SupportedSoftFrontPanels value.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Describes the PXIe-4610 product.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(FenneNixCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
	[WithHardwareIdentifierMetadata(
		HardwareIdentifier.PciPxiBusType, 0x1093, 0x76DCC4C4)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
	[WithHardwareDetectionMetadata(HardwareDetection.Disabled)]
	public class FenneNixCatalogItem : ICatalogItemExport<DSAPXIeModuleKind>
	{
		/// <summary>
		/// Qualified XName for this catalog item.
		/// </summary>
		public static readonly XName Name =
			XName.Get("FenneNix", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		/// <inheritdoc/>
		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// The literal passed last matches the local name of Name but is not read from it, so
			// the two must be edited together.
			var root = helper.CreateRoot(DSAPXIeModuleKind.Name, LocalizedStrings.PXIAmplifierModule, "FenneNix");
            // The channels are named ch0 and ch1 rather than with an ao prefix, and these two
            // strings are the whole output channel list.
            builder.SetValue(root, DAQmxSymbols.AOChannels, new[] { "ch0", "ch1" });
			builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
			builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Full);
			// Self-calibration is declared unsupported, while self-test still reports the full
			// mode.
			builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);

			// The connector is attached only after all of the root's values are in place.
			helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
		}
	}
}
