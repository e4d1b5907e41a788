/*
 * Defines an accessory entry built exactly like the NITB431010V_78E0 one, differing only in class
 * name, identifier strings and the last hardware identifier value. Build creates the root through
 * the accessory helper, sets the reset and self-test modes to 0 and sets self-calibration to
 * false.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	[ExportItemToCatalog(typeof(NITB4310600V_78E1CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[WithHardwareIdentifierMetadata(13, 4243, 30945)]
	[WithHardwareDetectionMetadata(HardwareDetection.None)]
	[WithAccessoryMetadata("PXIe SC 8-chan chan-to-chan isolation AI 600V")]
	[PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	public class NITB4310600V_78E1CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		
		public void Build(ICatalogItemBuilder builder)
		{
			// The accessory helper is fetched from the builder, and its root is the only process
			// this entry makes.
			IAccessoryHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
			IProcess accessoryProcess = highLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NITB4310600V_78E1", null);
			builder.SetValue<int>(accessoryProcess, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(accessoryProcess, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(accessoryProcess, DiscoverySymbols.SupportsSelfCalibration, false);
		}
		
		// Shares its namespace with every other entry in this document; only the local name
		// differs.
		public static readonly XName Name = XName.Get("NITB4310600V_78E1", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
