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
    /// Represents the NIPCI8516_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8516_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73BD )]
    public class NIPCI8516_2CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8516_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
		{
			// Create Module node.
			var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The string "NIPCI8516_2" matches the local part of Name; a mismatch would make the
			// root and the exported name disagree.
			var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8516_2, "NIPCI8516_2", null, 1 );

			// These values are set only after the module node exists.
			builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
			// Self-test modes is recorded as 1 and reset modes as 0, as on the other boards.
			builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

			// Add ports.
			var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// LIN ports reuse the SubD9 connector type used by the CAN boards; only the names
			// LINPort1 and LINPort2 mark the bus.
			var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.LINPort1, "LINPort1" );
			mhlHelper.AddConnector( module, port );
			// The second port repeats the type with suffix 2 and must keep a distinct name.
			var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.LINPort2, "LINPort2" );
			mhlHelper.AddConnector( module, port2 );
		}
    }
}
