/*
 * Registers a published catalog entry for a four-slot PCIe module. Build creates the root under
 * the PCI module kind, sets the same reset and self-test values as the other module items, and
 * then adds four accessory slots.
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

	[WithHardwareIdentifierMetadata(1, 0x1093, 0x791d), ExportItemToCatalog(typeof(NIPCIe8510_4CatalogItem), AccessModifier=CatalogAccessModifier.Published)]
	public class NIPCIe8510_4CatalogItem : ICatalogItemExport<XNETPCIModuleKind>, ICatalogItemExport
	{
    	public static readonly XName Name = XName.Get("NIPCIe8510_4", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess module = highLevelHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCIe8510_4, "NIPCIe8510_4", null, 1);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Slots are numbered 1 to 4 and each uses the cable category string. Adding a port
            // means one more call with the next number, a distinct name, and the same string, or
            // cables will not match the slot's category.
            highLevelHelper.AddAccessorySlot(module, "Port1", 1, new string[] { "XNET Transceiver Cable" }, "Port1");
            highLevelHelper.AddAccessorySlot(module, "Port2", 2, new string[] { "XNET Transceiver Cable" }, "Port2");
            highLevelHelper.AddAccessorySlot(module, "Port3", 3, new string[] { "XNET Transceiver Cable" }, "Port3");
            highLevelHelper.AddAccessorySlot(module, "Port4", 4, new string[] { "XNET Transceiver Cable" }, "Port4");
        }
	}
}
