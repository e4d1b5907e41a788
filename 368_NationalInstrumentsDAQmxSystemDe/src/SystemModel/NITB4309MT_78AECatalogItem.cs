/*
 * Describes a DAQ accessory for the catalog whose Build creates an accessory root and reports no
 * reset, self-test or self-calibration support. It uses the same accessory metadata string as
 * NICAL4309_78AFCatalogItem.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NITB4309MT_78AECatalogItem),
	AccessModifier = CatalogAccessModifier.Internal)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(13, 4243, 30894)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithAccessoryMetadata("PXIe SC 32-chan Filtered AI Chop")]
	public class NITB4309MT_78AECatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
        // The local part of this name matches the identifier passed to CreateRoot.
        public static readonly XName Name = XName.Get("NITB4309MT_78AE", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var helper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			// The accessory helper supplies the root, and the three values below are all set on
			// it.
			var accessory = helper.CreateRoot(DAQAccessoryKind.Name, Resources.LocalizedStrings.DAQAccessory, "NITB4309MT_78AE");
			// Both modes are stored as the int values of their None members.
			builder.SetValue(accessory, DiscoverySymbols.SupportedResetModes, (int)(ResetModes.None));
			builder.SetValue(accessory, DiscoverySymbols.SupportedSelfTestModes, (int)(SelfTestModes.None));
			builder.SetValue(accessory, DiscoverySymbols.SupportsSelfCalibration, false);
		}
	}
}
