/*
 * Registers a published catalog entry for a transceiver cable accessory with a single SubD9
 * connector named CANXSPort. Build creates the root under the dongle kind, creates the connector
 * instance, and then links the two with AddConnector, which needs both processes already made.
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
    /// Hardware identifier ends in 4, unlike the CANHS and LIN cables; the accessory category
    /// literal has to match the slot filter strings in the PCIe module items.
    /// </summary>
    [WithHardwareIdentifierMetadata(0, 0, 4), ExportItemToCatalog(typeof(CANXS_XcvrCableCatalogItem), AccessModifier=CatalogAccessModifier.Published), WithAccessoryMetadata(new string[] { "XNET Transceiver Cable" })]
    public class CANXS_XcvrCableCatalogItem : ICatalogItemExport<XNETDongleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("CANXS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            IProcess process = accessoryHelper.CreateRoot(XNETDongleKind.Name, LocalizedStrings.CANXS_XcvrCable, "CANXS_XcvrCable", null);
            // The connector XName repeats SubD9CatalogItem.Name's local name and namespace
            // literally rather than using that field.
            IProcess process2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANXSPort, "CANXSPort");
            accessoryHelper.AddConnector(process, process2);
        }
    }
}
