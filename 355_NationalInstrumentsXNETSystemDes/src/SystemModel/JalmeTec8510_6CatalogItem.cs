/*
 * Describes a PXI-kind module for the catalog, which finds it through its export, hardware
 * identifier and module metadata attributes, the last tying it to a CompactPcie peripheral
 * connector. Build gets a module helper from the builder, creates the root module node, stores
 * reset and self-test mode values on that node, attaches a PXIe slot connector, then adds six
 * accessory slots. Every call after CreateRoot takes the module node it returns, so CreateRoot
 * must run first.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the JalmeTec8510_6 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( JalmeTec8510_6CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x784F )]
    [WithModuleMetadata( typeof( CompactPciePeripheralConnectorCatalogItem ), 1, 0 )]
    public class JalmeTec8510_6CatalogItem : ICatalogItemExport <XNETPXIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "JalmeTec8510_6", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Create Module node.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // CreateRoot is given the module kind's Name, a localized display name, the plain
            // string "JalmeTec8510_6", null and 1; the node it returns is the target of every
            // later call.
            var module = moduleHighLevelHelper.CreateRoot( XNETPXIModuleKind.Name, LocalizedStrings.JalmeTec8510_6, "JalmeTec8510_6", null, 1 );
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Both mode values are stored as ints on the node just created, so these lines must
            // stay after CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add slot to module.
            moduleHighLevelHelper.AddModuleConnector( module, new SlotConnectorInfo( "PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector" ) );

            // Add 6 ports.
            moduleHighLevelHelper.AddAccessorySlot( module, "Port1", 1, new[] { "XNET Transceiver Cable" }, "Port1" );
            // Each slot follows one pattern: name "PortN", index N, one accepted accessory type
            // and the same "PortN" string again; keep name and index in step when editing, for
            // example Port3 uses 3.
            moduleHighLevelHelper.AddAccessorySlot( module, "Port2", 2, new[] { "XNET Transceiver Cable" }, "Port2" );
            moduleHighLevelHelper.AddAccessorySlot( module, "Port3", 3, new[] { "XNET Transceiver Cable" }, "Port3" );
            moduleHighLevelHelper.AddAccessorySlot( module, "Port4", 4, new[] { "XNET Transceiver Cable" }, "Port4" );
            moduleHighLevelHelper.AddAccessorySlot( module, "Port5", 5, new[] { "XNET Transceiver Cable" }, "Port5" );
            // Port6 is the last slot; apart from names and the hardware identifier, this item
            // differs from the two-port JalmeTec8510_2 item only by the Port3 to Port6 lines.
            moduleHighLevelHelper.AddAccessorySlot( module, "Port6", 6, new[] { "XNET Transceiver Cable" }, "Port6" );
        }
    }
}
