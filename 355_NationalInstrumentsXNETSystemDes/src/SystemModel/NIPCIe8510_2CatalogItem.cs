/*
 * Registers a published catalog entry for a PCIe module that has two accessory slots and no fixed
 * connectors. Build creates the module root under the PCI module kind and sets reset mode 0 and
 * self-test mode 1, matching the other module items. It then adds slots Port1 and Port2 so that
 * cable accessories can be placed on the module.
 */
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
	using NationalInstruments;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SystemApi;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using NationalInstruments.XNET.Internal;
	using NationalInstruments.XNET.SystemDesigner.Plugin;
	using System.ComponentModel.Composition;
	using System.Xml.Linq;

	[WithHardwareIdentifierMetadata(1, 0x1093, 0x791e), ExportItemToCatalog(typeof(NIPCIe8510_2CatalogItem), AccessModifier=CatalogAccessModifier.Published)]
	public class NIPCIe8510_2CatalogItem : ICatalogItemExport<XNETPCIModuleKind>, ICatalogItemExport
	{
    	public static readonly XName Name = XName.Get("NIPCIe8510_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			IProcess module = highLevelHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCIe8510_2, "NIPCIe8510_2", null, 1);
			builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0);
			builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 1);
			// The category string matches the one all three transceiver cable items declare, and
			// the integer numbers the slots from 1.
			highLevelHelper.AddAccessorySlot(module, "Port1", 1, new string[] { "XNET Transceiver Cable" }, "Port1");
			highLevelHelper.AddAccessorySlot(module, "Port2", 2, new string[] { "XNET Transceiver Cable" }, "Port2");
        }
	}
}
