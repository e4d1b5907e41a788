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
    /// Represents the NIPCI8513 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPCI8513CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73BA )]
    public class NIPCI8513CatalogItem : ICatalogItemExport <XNETPCIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPCI8513", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // The helper is obtained once and reused for both root creation and attaching the
            // port.
            var mhlHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Create Module node.
            var module = mhlHelper.CreateRoot( XNETPCIModuleKind.Name, LocalizedStrings.NIPCI8513, "NIPCI8513", null, 1 );
            // These properties are set on the module node, so they depend on CreateRoot having run
            // first.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Self-test support is recorded as 1 here, the same as the other boards.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // This single-port board uses the unsuffixed name CANXSPort; the two-port variant adds
            // 1 and 2.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANXSPort, "CANXSPort" );
            // A created port becomes part of the module only once it is attached here.
            mhlHelper.AddConnector( module, port );
        }
    }
}
