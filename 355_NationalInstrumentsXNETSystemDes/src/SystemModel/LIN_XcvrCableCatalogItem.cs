/*
 * Registers a published catalog entry for a transceiver cable accessory whose only connector is a
 * SubD9 named LINPort. Build makes the accessory root under the dongle kind, then the connector
 * instance, and finally attaches the connector, so the creation calls must come before
 * AddConnector.
 */
namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.XNET;
    using NationalInstruments.XNET.SystemDesigner.Plugin;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// Attribute order differs from the two CAN cable items, but the values play the same roles:
    /// category string shared with the PCIe slots, identifier ending in 6.
    /// </summary>
    [WithAccessoryMetadata(new string[] { "XNET Transceiver Cable" }), ExportItemToCatalog(typeof(LIN_XcvrCableCatalogItem), AccessModifier=CatalogAccessModifier.Published), WithHardwareIdentifierMetadata(0, 0, 6)]
    public class LIN_XcvrCableCatalogItem : ICatalogItemExport<XNETDongleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("LIN_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            IProcess process = accessoryHelper.CreateRoot(XNETDongleKind.Name, LocalizedStrings.LIN_XcvrCable, "LIN_XcvrCable", null);
            // SubD9 is named by a literal XName equal to SubD9CatalogItem.Name; keep the two in
            // step.
            IProcess process2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.LINPort, "LINPort");
            accessoryHelper.AddConnector(process, process2);
        }
    }
}
