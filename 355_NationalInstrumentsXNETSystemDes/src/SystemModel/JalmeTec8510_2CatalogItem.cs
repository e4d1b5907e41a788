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
    /// Represents the JalmeTec8510-2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( JalmeTec8510_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x7850 )]
    [WithModuleMetadata( typeof( CompactPciePeripheralConnectorCatalogItem ), 1, 0 )]
    public class JalmeTec8510_2CatalogItem : ICatalogItemExport <XNETPXIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "JalmeTec8510_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">Catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Create Module node.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This two-port board uses XNETPXIModuleKind like the six-port variant, matching its
            // ICatalogItemExport kind.
            var module = moduleHighLevelHelper.CreateRoot( XNETPXIModuleKind.Name, LocalizedStrings.JalmeTec8510_2, "JalmeTec8510_2", null, 1 );
            // These values need the module node, so they follow CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Self-test is recorded as 1 and reset modes as 0.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add slot to module.
            moduleHighLevelHelper.AddModuleConnector( module, new SlotConnectorInfo( "PXIeConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}CompactPciePeripheralConnector" ) );

            // Add 2 ports
            moduleHighLevelHelper.AddAccessorySlot( module, "Port1", 1, new[] { "XNET Transceiver Cable" }, "Port1" );
            // Slots here are numbered 1 and 2 and accept only the "XNET Transceiver Cable"
            // accessory; the name and number should stay aligned, as on the six-port board.
            moduleHighLevelHelper.AddAccessorySlot( module, "Port2", 2, new[] { "XNET Transceiver Cable" }, "Port2" );
        }
    }
}
