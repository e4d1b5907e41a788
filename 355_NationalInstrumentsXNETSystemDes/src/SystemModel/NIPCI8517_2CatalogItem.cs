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
    /// Represents the NIPCI8517_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8517_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73BF )]
    public class NIPCI8517_2CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8517_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
		{
			// Create Module node.
			var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
			// The string "NIPCI8517_2" matches the local part of Name and must stay in step with
			// it.
			var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8517_2, "NIPCI8517_2", null, 1 );

			// The module node must exist before these values can be set on it.
			builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
			// Self-test support is recorded as 1 and reset as 0, the same pair used elsewhere.
			builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

			// Add ports.
			var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// FlexRay ports also use the SubD9 connector type; only the names FlexRayPort1 and
			// FlexRayPort2 distinguish them.
			var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.FlexRayPort1, "FlexRayPort1" );
			mhlHelper.AddConnector( module, port );
			// Each created port must be attached through AddConnector or it is left out of the
			// module.
			var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.FlexRayPort2, "FlexRayPort2" );
			mhlHelper.AddConnector( module, port2 );
		}
    }
}
