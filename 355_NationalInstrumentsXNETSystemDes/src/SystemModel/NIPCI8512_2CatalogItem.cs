using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Represents the NIPCI8512_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8512_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73B9 )]
    public class NIPCI8512_2CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8512_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // The helper must be fetched before CreateRoot, since the module node is built through
            // it and later receives the ports.
            var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create Module node.
            var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8512_2, "NIPCI8512_2", null, 1 );
            // The module node returned by CreateRoot is the target of these values, so they cannot
            // be set earlier.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Both ports share the SubD9 connector type; the names CANHSPort1 and CANHSPort2 are
            // what keep them distinct within the module.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort1, "CANHSPort1" );
            // Each port is attached right after creation, so port order in the module follows call
            // order.
            mhlHelper.AddConnector( module, port );
            // The second port repeats the same connector type with the suffix 2; a duplicate name
            // here would leave two ports that cannot be told apart.
            var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort2, "CANHSPort2" );
            mhlHelper.AddConnector( module, port2 );
        }
    }
}
