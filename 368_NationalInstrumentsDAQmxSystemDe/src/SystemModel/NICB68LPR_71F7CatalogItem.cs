/*
 * Registers a catalog entry for a passive 68-pin terminal block accessory that is not found by
 * hardware detection. Build gets the accessory helper from the builder, creates the root process
 * under the accessory kind, and then sets the reset, self-test and self-calibration capabilities
 * on that root. Every SetValue call targets the root that CreateRoot returns, so the root must be
 * created first.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// The "68-Pin TB" accessory string also appears among the accessory kinds that NIPXI6255_71E1
	/// lists for both Connector0 and Connector1.
	/// </summary>
	[ExportItemToCatalog(typeof(NICB68LPR_71F7CatalogItem))]
	[WithHardwareDetection(HardwareDetection.No)]
	[WithHardwareIdentifier(13, 4243, 29175)]
	[WithAccessory(new string[] { "68-Pin TB" })]
	[PartMetadata("LicenseIdentifier", new string[]
	{
		"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
		"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"
	})]
	public class NICB68LPR_71F7CatalogItem : ICatalogItemExport<DAQAccessoryKind>
	{
		public void Build(ICatalogItemBuilder builder)
		{
			IAccessoryHighLevelHelper accessoryHighLevelHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
			IProcess root = accessoryHighLevelHelper.CreateRoot(DAQAccessoryKind.Name, LocalizedStrings.DAQAccessory, "NICB68LPR_71F7", null);
			// The accessory sets zero reset modes, zero self-test modes and no self-calibration,
			// where the module entries below set 1, 1 and true.
			builder.SetValue<int>(root, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(root, DiscoverySymbols.SupportedSelfTestModes, 0);
			builder.SetValue<bool>(root, DiscoverySymbols.SupportsSelfCalibration, false);
		}
		// Its local name is the same string passed to CreateRoot as the third argument, so the two
		// are kept identical.
		public static readonly XName Name = XName.Get("NICB68LPR_71F7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
	}
}
