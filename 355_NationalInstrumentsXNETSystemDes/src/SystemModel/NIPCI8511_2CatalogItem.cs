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
    /// Represents the NIPCI8511_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8511_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73B7 )]
    public class NIPCI8511_2CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8511_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Create Module node.
            var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The string "NIPCI8511_2" repeats the local part of Name; keep the two identical so
            // the root node and the exported XName refer to the same item.
            var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8511_2, "NIPCI8511_2", null, 1 );
            // The reset and self-test values are plain integers passed as stored; this board
            // records 0 for reset modes and 1 for self-test modes, matching every other board in
            // this set.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // Both ports use the same SubD9 connector type, so only the display string and the
            // port name tell them apart; each name must stay unique within the module.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort1, "CANLSPort1" );
            // A port is created detached and only becomes part of the module once AddConnector
            // attaches it, so every CreateInstance needs a matching AddConnector.
            mhlHelper.AddConnector( module, port );
            var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort2, "CANLSPort2" );
            mhlHelper.AddConnector( module, port2 );
        }
    }
}
