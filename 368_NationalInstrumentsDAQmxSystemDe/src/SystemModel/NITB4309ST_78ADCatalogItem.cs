/*
 * Describes a DAQ accessory for the catalog. Build creates the accessory root and marks reset,
 * self-test and self-calibration as unsupported, the same as NITB4309MT_78AECatalogItem except for
 * its third hardware identifier value, Name and root identifier.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NITB4309ST_78ADCatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(13, 4243, 30893)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithAccessoryMetadata("PXIe SC 32-chan Filtered AI Chop")]
	public class NITB4309ST_78ADCatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
        // The local part of this name is the identifier passed to CreateRoot.
        public static readonly XName Name = XName.Get("NITB4309ST_78AD", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			// The root must exist before the three SetValue calls, which all target it.
			var accessory = helper.CreateRoot(DAQAccessoryKind.Name, Resources.LocalizedStrings.DAQAccessory, "NITB4309ST_78AD");
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.None));
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.None));
			// Self-calibration is false, like the other accessory items.
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}
