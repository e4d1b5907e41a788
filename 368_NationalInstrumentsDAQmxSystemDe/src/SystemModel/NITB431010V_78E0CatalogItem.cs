/*
 * Defines an accessory entry. The attributes give it hardware, detection, accessory-description
 * and license metadata but no module metadata. Build creates a root through the accessory helper,
 * sets the reset and self-test modes to 0 and sets self-calibration to false.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NITB431010V_78E0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(13, 4243, 30944)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithAccessoryMetadata("PXIe SC 8-chan chan-to-chan isolation AI 600V")]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NITB431010V_78E0CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			IAccessoryHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
			// This CreateRoot takes one fewer argument than the module and chassis helpers, and no
			// channels, slots or connectors are added afterwards.
			IProcess accessoryProcess = highLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB431010V_78E0", null);
			builder.SetValue<int>(accessoryProcess, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(accessoryProcess, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(accessoryProcess, DiscoverySymbols.SupportsSelfCalibration, false);
		}
		
		// The local name matches the identifier passed to CreateRoot.
		public static readonly XName Name = XName.Get("NITB431010V_78E0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
