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
    /// Represents the NIPCI8513_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8513_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73BB )]
    public class NIPCI8513_2CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8513_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // The same helper instance builds the root and later attaches both ports, so it is
            // fetched first.
            var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create Module node.
            var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8513_2, "NIPCI8513_2", null, 1 );
            // Reset and self-test values need the module node, so they follow CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Both ports share the SubD9 connector type; only the suffixed names CANXSPort1 and
            // CANXSPort2 set them apart.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort1, "CANXSPort1" );
            mhlHelper.AddConnector( module, port );
            // The second port mirrors the first with suffix 2; keep names unique within the
            // module.
            var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort2, "CANXSPort2" );
            mhlHelper.AddConnector( module, port2 );
        }
    }
}
