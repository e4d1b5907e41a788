/*
 * Registers a published catalog entry for a transceiver cable accessory that exposes one SubD9
 * connector named CANHSPort. Build creates the accessory root under the dongle kind and then a
 * SubD9 connector instance. Only after both exist does it attach the connector to the root.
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
    /// The category string must stay identical to the one the PCIe items pass to AddAccessorySlot,
    /// because both places spell out the same literal; the last identifier value, 2, differs from
    /// the other cables' 4 and 6.
    /// </summary>
    [WithHardwareIdentifierMetadata(0, 0, 2), ExportItemToCatalog(typeof(CANHS_XcvrCableCatalogItem), AccessModifier=CatalogAccessModifier.Published), WithAccessoryMetadata(new string[] { "XNET Transceiver Cable" })]
    public class CANHS_XcvrCableCatalogItem : ICatalogItemExport<XNETDongleKind>, ICatalogItemExport
    {
        public static readonly XName Name = XName.Get("CANHS_XcvrCable", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IAccessoryHighLevelHelper accessoryHelper = builder.GetHighLevelHelper<IAccessoryHighLevelHelper>();
            IProcess process = accessoryHelper.CreateRoot(XNETDongleKind.Name, LocalizedStrings.CANHS_XcvrCable, "CANHS_XcvrCable", null);
            // The connector is looked up by the same XName that SubD9CatalogItem declares, typed
            // out again here, so a rename there must be repeated.
            IProcess process2 = builder.GetHighLevelHelper<IConnectorHighLevelHelper>().CreateInstance(XName.Get("SubD9", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel"), LocalizedStrings.CANHSPort, "CANHSPort");
            accessoryHelper.AddConnector(process, process2);
        }
    }
}
