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
    /// Represents the NIPCI8512 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8512CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73B8 )]
    public class NIPCI8512CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8512", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Here the helper is fetched before the comment, unlike the other files, but the order
            // does not matter; CreateRoot only needs the helper to exist.
            var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create Module node.
            var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8512, "NIPCI8512", null, 1 );

            // The module node must exist before values can be set on it, so these calls come after
            // CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Self-test is recorded as 1 and reset as 0, the same pair used by every board shown.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // This board has a single port, so there is no numeric suffix on CANHSPort, unlike the
            // two-port variants.
            var hsPort = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANHSPort, "CANHSPort" );
            // Without this call the created port exists but is not attached to the module.
            mhlHelper.AddConnector( module, hsPort );
        }
    }
}
