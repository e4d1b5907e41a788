/*
 * Registers a published catalog entry for a PCI module with one fixed SubD9 connector named
 * CANLSPort and no accessory slots. Build creates the module root under the PCI module kind and
 * writes reset mode 0 and self-test mode 1 on it. It then creates the connector and attaches it.
 * The discovery values must be written to the root returned by CreateRoot, so that call comes
 * first.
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

    /// <summary>
    /// No accessory metadata here: the port is a fixed connector, not a slot that accepts the
    /// transceiver cables.
    /// </summary>
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x73b6), ExportItemToCatalog(typeof(NIPCI8511CatalogItem), AccessModifier=CatalogAccessModifier.Published)]
    public class NIPCI8511CatalogItem : ICatalogItemExport<XNETPCIModuleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("NIPCI8511", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The trailing 1 and the null are passed through to CreateRoot exactly as the two PCIe
            // items pass them.
            IProcess module = highLevelHelper.CreateRoot(XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8511, "NIPCI8511", null, 1);
            // Same reset and self-test values as both PCIe items.
            builder.SetValue<int>(module, DiscoverySymbols.SupportedResetModes, 0);
            builder.SetValue<int>(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            IProcess process2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANLSPort, "CANLSPort");
            highLevelHelper.AddConnector(module, process2);
        }
    }
}
