/*
 * Exports three USB GPIB catalog items that differ only in their hardware info object, device kind
 * name and metadata, and each builds its item through GpibUsbCatalogItemBuilderHelper. The helper
 * creates the device root through the device high-level helper, attaches a required upstream USB
 * connector made through the connector high-level helper, then lets the base class add the GPIB
 * controller using the hardware info given at construction. Only the USB-B item, which also
 * carries end-of-life metadata and system access, keeps the returned root to mark it end of life
 * afterward.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Gpib.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>
    /// Catalog item for GPIB-USB-B device
    /// </summary>
    [ExportItemToCatalog(typeof(GpibUsbBCatalogItem),
        AccessModifier = CatalogAccessModifier.System)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI GPIB-USB-B")]
    [WithHardwareDetectionMetadata(HardwareDetection.Required)]
    [EndOfLifeMetadata]
    public class GpibUsbBCatalogItem : ICatalogItemExport<GpibUsbDeviceKind>
    {
        /// <summary>
        /// XML name of catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("GpibUsbB", @"http://www.ni.com/Gpib/SystemModel");

        /// <summary>
        /// Build actual item
        /// </summary>
        /// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The root returned by BuildGpibItem is kept because MarkAsEndOfLife needs the
            // finished device, so this call must come first.
            var device = new GpibUsbCatalogItemBuilderHelper(new GpibUsbBInfo()).BuildGpibItem(builder, GpibUsbDeviceKind.Name);
            GpibCatalogItemBuilderHelper.MarkAsEndOfLife(builder, device);
        }
    }

    /// <summary>
    /// Catalog item for GPIB-USB-HS  device
    /// </summary>
    [ExportItemToCatalog(typeof(GpibUsbHsCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI GPIB-USB-HS", 2, 14627, 28827)]
    [WithHardwareDetectionMetadata(HardwareDetection.Required)]
    public class GpibUsbHsCatalogItem : ICatalogItemExport<GpibUsbDeviceKind>
    {
        /// <summary>
        /// XML name of catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("GpibUsbHs", @"http://www.ni.com/Gpib/SystemModel");

        /// <summary>
        /// Build actual item
        /// </summary>
        /// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The returned root is discarded; nothing further is done to this item after building.
            new GpibUsbCatalogItemBuilderHelper(new GpibUsbHsInfo()).BuildGpibItem(builder, GpibUsbDeviceKind.Name);  
        }
    }

    /// <summary>
    /// Catalog item for GPIB-USB-HS+ device
    /// </summary>
    [ExportItemToCatalog(typeof(GpibUsbHsPlusCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI GPIB-USB-HS+", 2, 14627, 30232, 30238)]
    [WithHardwareDetectionMetadata(HardwareDetection.Required)]
    public class GpibUsbHsPlusCatalogItem : ICatalogItemExport<GpibUsbPlusDeviceKind>
    {
        /// <summary>
        /// XML name of catalog item
        /// </summary>
        public static readonly XName Name = XName.Get("GpibUsbHsPlus", @"http://www.ni.com/Gpib/SystemModel");

        /// <summary>
        /// Build actual item
        /// </summary>
        /// <param name="builder">catalog item builder</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Uses GpibUsbPlusDeviceKind.Name, matching the export's generic kind, while the
            // hardware info comes from GpibUsbHsPlusInfo.
            new GpibUsbCatalogItemBuilderHelper(new GpibUsbHsPlusInfo()).BuildGpibItem(builder, GpibUsbPlusDeviceKind.Name);
        }
    }

    /// <summary>
    /// Specializes the base helper only in how the device root and its connector are built;
    /// controller construction stays in the base class.
    /// </summary>
    internal class GpibUsbCatalogItemBuilderHelper : GpibCatalogItemBuilderHelper
    {
        public GpibUsbCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo) : base(hardwareInfo)
        {
            
        }

        public override IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind)
        {
            var hlh = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();

            // The final null argument is passed through unchanged; the product family and catalog
            // item names come from the base helper.
            IProcess device = hlh.CreateRoot(kind, ProductFamilyName, GpibCatalogItemName, null);
            hlh.AddConnector(device, GetPeripheralUsbPort(builder));

            // Runs after the connector is attached, on the same root, so the device already has
            // its USB port when the controller is added.
            BuildGpibController(device, builder);
            return device;
        }

        /// <summary>
        /// Each call makes a new connector instance, so every device built gets its own port.
        /// </summary>
        private static IProcess GetPeripheralUsbPort(ICatalogItemBuilder builder)
        {
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            IProcess peripheralPort = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name,
                UsbConnectorCatalogItem.DisplayName, GpibConstants.GpibUsbConnectorName);
            connectorHelper.SetRequired(peripheralPort, true);
            // The upstream direction makes this device the receiving end of the USB link.
            connectorHelper.SetConnectorDirection(peripheralPort, ConnectorDirection.Upstream);
            return peripheralPort;
        }
    }
}
