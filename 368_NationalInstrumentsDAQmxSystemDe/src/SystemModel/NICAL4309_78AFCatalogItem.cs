/*
 * Describes a DAQ accessory for the catalog that reports no reset, self-test or self-calibration
 * support. It shares its accessory metadata string with the two NITB4309 items.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NICAL4309_78AFCatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(13, 4243, 30895)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithAccessoryMetadata("PXIe SC 32-chan Filtered AI Chop")]
	public class NICAL4309_78AFCatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
        // The local part of this name is the identifier passed to CreateRoot.
        public static readonly XName Name = XName.Get("NICAL4309_78AF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			// The root is made with the accessory helper, so it gets the accessory kind and the
			// DAQAccessory display name.
			var accessory = helper.CreateRoot(DAQAccessoryKind.Name, Resources.LocalizedStrings.DAQAccessory, "NICAL4309_78AF");
			// ResetModes.None and SelfTestModes.None are stored as ints, which marks both
			// operations as unavailable for this accessory.
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.None));
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.None));
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}
