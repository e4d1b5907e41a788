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
    /// Represents the NIPXI8511 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPXI8511CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73A8 )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI8511CatalogItem : ICatalogItemExport <XNETPXIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI8511", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Create Module node.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This PXI board sits in a PxiHybridConnector slot, not the CompactPcie one used by
            // the PXIe boards, and the class attribute names the same connector type.
            var module = moduleHighLevelHelper.CreateRoot( XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8511, "NIPXI8511", null, 1 );
            // The values are set on the module node, so they must follow CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Self-test support is recorded as 1 and reset as 0.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add slot to module.
            moduleHighLevelHelper.AddModuleConnector( module, new SlotConnectorInfo( "PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector" ) );

            // Add SubD-9 port
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Unlike the PXIe boards, which use accessory cable slots, this board exposes a fixed
            // SubD9 connector created through the connector helper.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort, "CANLSPort" );
            // The port is attached to the module only by this call.
            moduleHighLevelHelper.AddConnector( module, port );
        }
    }
}
