using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Terminal block accessory entry; the exported type name uses 753E, while the file name uses
	/// 755E.
	/// </summary>
	[PartMetadata("LicenseIdentifier", new string[] {
		"{9C23D3B6-4526-4651-9815-13ED5BB616EB}",
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[ExportItemToCatalog(typeof(NITB9214_753ECatalogItem), AccessModifier = CatalogAccessModifier.PrivateCatalog)]
	[WithAccessoryMetadata("48-Pin Din Isothermal TB")]
	[WithHardwareDetectionMetadata(HardwareDetection.AlwaysPresent)]
	[WithHardwareIdentifierMetadata(13, 0x1093, 30014)]
	public class NITB9214_753ECatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		// The local name NITB9214_753E is the same one that CreateRoot uses below.
		public static readonly XName Name = XName.Get("NITB9214_753E",
			"http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();

			// The accessory is always present, so it has no connectors, slots or channels.
			IProcess tb = accessoryHelper.CreateRoot(DAQAccessoryKind.Name,
					LocalizedStrings.DAQAccessory, "NITB9214_753E");
			// Reset and self-test modes are set to 0 here, where the other entries set 1.
			builder.SetValue<int>(tb, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(tb, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(tb, DiscoverySymbols.SupportsSelfCalibration, false);
		}


	}


}
