/*
 * Describes a PXI-kind module for the catalog that plugs into a PxiHybridConnector and exposes two
 * SubD9 ports. Build creates the root module node, stores reset and self-test mode values on it
 * and adds a PXI slot connector. It then uses a separate connector helper to create two SubD9
 * connector instances and attaches each one to the module. A connector is created on its own first
 * and joins the module only through AddConnector.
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
    /// Represents the NIPXI8511_2 catalog item.
    /// </summary>
    [ExportItemToCatalog( typeof( NIPXI8511_2CatalogItem ), AccessModifier = CatalogAccessModifier.Public )]
    [WithHardwareIdentifierMetadata( 1, 0x1093, 0x73A9 )]
    [WithModuleMetadata( typeof( PxiHybridConnectorCatalogItem ), 1, 0 )]
    public class NIPXI8511_2CatalogItem : ICatalogItemExport <XNETPXIModuleKind>
    {
        /// <summary>
        /// Gets the XML namespace based name for this element.
        /// </summary>
        public static readonly XName Name = XName.Get( "NIPXI8511_2", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel" );

        /// <summary>
        /// Provides a means to extend our catalog builder to inject a customized Device.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        [SuppressMessage( "SystemPlugins", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0" )]
        public void Build( ICatalogItemBuilder builder )
        {
            // Create Module node.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The node returned here is the parent for the mode values, the slot connector and
            // both ports below.
            var module = moduleHighLevelHelper.CreateRoot( XNETPXIModuleKind.Name, LocalizedStrings.NIPXI8511_2, "NIPXI8511_2", null, 1 );
            builder.SetValue<int>( module, DiscoverySymbols.SupportedResetModes, 0 );
            // Both values are set on the node just created, so they must follow CreateRoot.
            builder.SetValue<int>( module, DiscoverySymbols.SupportedSelfTestModes, 1 );

            // Add slot to module.
            moduleHighLevelHelper.AddModuleConnector( module, new SlotConnectorInfo( "PXIConnector", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector" ) );

            // Add 2 SubD-9 ports.
            var chlHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is passed as a namespace-qualified name in "{namespace}local"
            // form, together with a localized label and a plain string.
            var port = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort1, "CANLSPort1" );
            // Only this call links the new connector to the module node.
            moduleHighLevelHelper.AddConnector( module, port );
            // The second port repeats the first with the "2" resources; a new port needs both a
            // CreateInstance and an AddConnector call.
            var port2 = chlHelper.CreateInstance( "{http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel}SubD9", LocalizedStrings.CANLSPort2, "CANLSPort2" );
            moduleHighLevelHelper.AddConnector( module, port2 );
        }
    }
}
